/*
 * Owns one root model tree and acts as the single entry point for finding, adding, moving,
 * copying, deleting, loading and saving models in it. Any model it takes on gets a back reference
 * to the manager and a change callback; both are removed before the model is released, replaced or
 * handed out. Each structural change is reported through an observer list keyed by address, and
 * model changes raise the manager's own OnChanged. Persistence goes through an XML document whose
 * root holds app-version, file-version and an "md" element; on reading, the "cs" child of "md"
 * picks the registered model class. The remaining members pass component, persistence and class
 * queries straight through to the helper types.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
namespace MvModelUnit
{
    [global::Borland.Delphi.TUnitName("MvModelUnit")]
    public partial class TModelManager : System.ComponentModel.Component, System.IDisposable, Borland.Vcl.IDesignerHook, Borland.Vcl.IStreamPersist
    {
        /// <summary>
        /// Replaces the root model. The old model is detached and freed only if it is a different
        /// object, so assigning the current model again keeps it alive and just re-wires it.
        /// Observers are told about the change with an empty address; the removal methods below use
        /// "/" instead.
        /// </summary>
        internal void SetModel([In] TMd Value)
        {
            if ((FModel != null) && (FModel != Value))
            {
                FModel.set_OnChanged((TModelChangeEvent )null);
                FModel.ModelManager = ((TModelManager )null);
                FModel.Free();
            }
            FModel = Value;
            if (FModel != null)
            {
                FModel.ModelManager = this;
                FModel.set_OnChanged(new TModelChangeEvent(this.ModelChanged));
            }
            FObserverList.NotifyObserversUnderAddress("", TObserverEvent.oeChanged);
        }
        
        /// <summary>
        /// Clearing the flag also clears the root model's own Changed flag, so both agree after a
        /// save. Setting it to true touches only the manager's flag.
        /// </summary>
        internal void SetChanged(bool Value)
        {
            if (!(Value) && (FModel != null))
                FModel.Changed = false;
            FChanged = Value;
        }
        
        /// <summary>
        /// This is the callback wired into the root model by SetModel and LoadFromStream. It marks
        /// the manager dirty and raises OnChanged. The Md argument is not used, so every model
        /// change looks the same to listeners.
        /// </summary>
        internal void ModelChanged(TMd Md)
        {
            FChanged = true;
            DoOnChanged();
        }
        
        /// <summary>
        /// Outside design mode, finishing loading empties the manager with Clear(false). That
        /// notifies observers and raises OnInit, so a manager streamed in from a form always starts
        /// with no model.
        /// </summary>
        protected internal virtual void Loaded()
        {
            TComponentHelper.Loaded(this);
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
                Clear(false);
        }
        /// <summary>
        /// The explicit interface members in this class forward to the protected virtual methods,
        /// so an override in a subclass is also reached through the interface.
        /// </summary>
        void Borland.Vcl.IDesignerHook.Loaded()
        {
            this.Loaded();
        }

        /// <summary>
        /// Each Do* method calls its handler only when one is set. The events below hold at most
        /// one handler each.
        /// </summary>
        protected internal virtual void DoOnInit()
        {
            if (FOnInit != null)
                FOnInit(this);
        }
        
        /// <summary>
        /// Returns the handler's answer, or false when no handler is set.
        /// </summary>
        protected internal virtual bool DoOnAddressDidNotExist(IAddress Address)
        {
            bool Result;
            if (FOnAddressDidNotExist != null)
                Result = FOnAddressDidNotExist(this, Address);
            else
                Result = false;
            return Result;
        }
        
        /// <summary>
        /// The sender parameter is ignored; the handler always gets this manager.
        /// </summary>
        protected internal virtual void DoOnManagerLoaded(TModelManager sender, [In] string AppVersion, [In] string FileAppVersion)
        {
            if (FOnManagerLoaded != null)
                FOnManagerLoaded(this, AppVersion, FileAppVersion);
        }
        
        protected internal virtual void DoOnChanged()
        {
            if (FOnChanged != null)
                FOnChanged(this);
        }        

        /// <summary>
        /// The observer list is created here and freed only in Dispose. Every method that notifies
        /// observers needs this order.
        /// </summary>
        public TModelManager(System.ComponentModel.Component Owner) : base()
        {
            TComponentHelper.Create(this, Owner);
            FChanged = false;
            FObserverList = new TObserverList();
        }
        
        /// <summary>
        /// The Disposed_ guard makes repeated calls harmless. The observer list is freed first, so
        /// freeing the model afterwards can no longer notify anyone. The model is detached before
        /// it is freed.
        /// </summary>
        public virtual void Dispose()
        {
            if (!(Disposed_))
            {
            	// FreeAndNil takes an object by ref, so the field is copied to a temporary, freed
            	// and nilled, and then the null is copied back. The same pattern recurs throughout
            	// this class.
            	object tempVal = FObserverList;
                SysUtils.FreeAndNil(ref tempVal);
            	FObserverList = (TObserverList) tempVal;
                if (FModel != null)
                {
                    FModel.ModelManager = (TModelManager )null;
                    FModel.set_OnChanged((TModelChangeEvent )null);
                }
            	object tempVal2 = FModel;
                SysUtils.FreeAndNil(ref tempVal2);
            	FModel = (TMd) tempVal2;
                base.Dispose();
                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Clones a model by writing it to an in-memory XML document and reading it back through
        /// the registered model class. The document has no app-version or file-version nodes, so
        /// reading uses the fixed version "1.01". If the document has no "md" node, null is
        /// returned. A non-empty NewId overwrites the clone's FId; for example, NewId "Copy1" gives
        /// the clone FId "Copy1", while "" keeps the Id that was written.
        /// </summary>
        [TMethod(4u)]
        public static TMd DuplicateByStreaming(TModelManager.Meta Self, [In] TMd Md, [In, Optional, DefaultParameterValue("")] string NewId)
        {
            TMd Result = null;
            IXMLDocument Doc = new TXMLDocument((System.ComponentModel.Component) null);

            Doc.SetOptions(default(TXMLDocOptions));
            Doc.SetParseOptions(TParseOptions.poPreserveWhiteSpace);
            Doc.SetActive(true);
            Doc.SetEncoding("ISO-8859-1");
            Doc.SetDocumentElement(Doc.CreateElement("xml-model-manager", ""));
            Md.ToXmlElement(Doc.GetDocumentElement(), null);
            
            IXMLNode DocRootNode = Doc.GetDocumentElement();
            // Md.ToXmlElement is expected to add an "md" child under the root. Its "cs" child
            // holds the key that FindRegisterdModel uses to find the class that rebuilds the
            // model.
            IXMLNode MdNode = DocRootNode.GetChildNodes().FindNode("md");
            
            if (MdNode != null)
            {
                IXMLNode ClassSelectorNode = MdNode.GetChildNodes().FindNode("cs");
                // FLastReadPath is used from this static method, so it is static state shared by
                // every manager and by LoadModel.
                FLastReadPath = new TStringList();
                try
                {
                    // Do NOT worry about file version when reading from memory.
                    Result = TRegisteredModels.GetInstance(TRegisteredModels.Meta.Instance).FindRegisterdModel(ClassSelectorNode.GetText()).ReadFromXmlElement(MdNode, "1.01", TMd.TYesNo.No) as TMd;
                    if ((Result != null) && (System.String.CompareOrdinal(NewId ?? "", SysUtils.EmptyStr) != 0))
                        Result.FId = NewId;
                }
                finally
                {
                	// Any error while freeing the path list is swallowed. Otherwise a throw inside
                	// this finally block would replace an exception from the read.
                	try
                	{
                		object tempVal = FLastReadPath;
                        SysUtils.FreeAndNil(ref tempVal);
                		FLastReadPath = (TStringList) tempVal;
                	}
                    catch (Exception __E)
                    {
                        System.Exception E = __E is System.Runtime.CompilerServices.RuntimeWrappedException ? (System.Exception) ((System.Runtime.CompilerServices.RuntimeWrappedException) __E).WrappedException : __E;
                    }
                }
            }
            
            return Result;
        }

        /// <summary>
        /// Writes a single model to a file with the same document layout as DuplicateByStreaming.
        /// It writes no app-version or file-version nodes, so LoadModel reads such a file with both
        /// versions as "". Any failure is logged and then rethrown to the caller.
        /// </summary>
        [TMethod(4u)]
        public static void SaveModelToFile(TModelManager.Meta Self, [In] string FileName, [In] TMd Md)

        {

            // FLastWrittenMd is cleared before writing. A value seen in the catch block was
            // therefore set during this write and is not left over from an earlier save.
            FLastWrittenMd = null;

            try

            {

                IXMLDocument Doc = new TXMLDocument((System.ComponentModel.Component) null);

                Doc.SetOptions(default(TXMLDocOptions));

                Doc.SetParseOptions(TParseOptions.poPreserveWhiteSpace);

                Doc.SetActive(true);

                Doc.SetEncoding("ISO-8859-1");

                Doc.SetDocumentElement(Doc.CreateElement("xml-model-manager", ""));

                Md.ToXmlElement(Doc.GetDocumentElement(), null);
                Doc.SaveToFile(FileName);

            }

            catch (Exception E1)

            {
                // The log entry names the exception class and message. When FLastWrittenMd is set,
                // it also gives that model's class and address.
                Exception E = E1;
                string MdAddressString = "";
                if (FLastWrittenMd != null)
                    MdAddressString = TMd.ClassName(Borland.Delphi.Units.System.GetMetaFromObject(FLastWrittenMd) as TMd.Meta) + 

                        "Address=" + FLastWrittenMd.GetAddress().GetAsString();
                ILogDataFacadeDelphiUnit.TLogDataFacadeDelphiHelper.SaveLogMessage(ILogDataFacadeDelphiUnit.TLogLevelEnumDelphi.SystemError, 
                SysUtils.Format("MV:TModelManager.SaveModelToFile [ClassName=%s] [Msg=%s] [WhatModel=%s]",
                 new object[]{TObjectHelper.ClassName(Borland.Delphi.Units.System.GetMetaFromObject(E)), E.Message, MdAddressString}), E);

                // The field is cleared again so the next save starts from null.
                FLastWrittenMd = null;

                throw;

            }

        }

    
    /// <summary>
    /// Replaces the root model with one read from S. The old model is detached and freed first. If
    /// LoadModel throws, the manager is left with no model, observers are not notified and
    /// OnManagerLoaded is not raised.
    /// </summary>
    public void LoadFromStream([In] string AppVersion, TStream S)
    {
        if (FModel != null)
        {
            FModel.ModelManager = (TModelManager )null;
            FModel.set_OnChanged((TModelChangeEvent )null);
        }
    	object tempVal = FModel;
        SysUtils.FreeAndNil(ref tempVal);
    	FModel = (TMd) tempVal;
        string Out;
        // Out receives the app-version stored in the stream, or "" if there is none. It is passed
        // to OnManagerLoaded next to the caller's AppVersion so the handler can compare the two.
        FModel = LoadModel(AppVersion, S, out Out);
        if (FModel != null)
        {
            FModel.ModelManager = this;
            FModel.set_OnChanged(new TModelChangeEvent(this.ModelChanged));
            // Observers are notified only when a model was actually read. OnManagerLoaded is
            // raised either way.
            FObserverList.NotifyObserversOnModels(FModel, TObserverEvent.oeChanged);
        }
        DoOnManagerLoaded(this, AppVersion, Out);
    }
    
    /// <summary>
    /// Saves the current root model. SaveModel dereferences its model, so this needs a model to be
    /// set.
    /// </summary>
    public void SaveToStream([In] string AppVersion, TStream S, [In, Optional, DefaultParameterValue(null)] TWriteXmlParam Param)
    {
        SaveModel(FModel, AppVersion, S, Param);
    }

    /// <summary>
    /// The stream is created with fmCreate, so the file is created or overwritten. It is released
    /// in the finally block even when saving throws.
    /// </summary>
    public void SaveToFile([In] string AppVersion, [In] string FileName, [In, Optional, DefaultParameterValue(null)] TWriteXmlParam Param)
    {
        const ushort fmCreate = 0xFFFF;
        TFileStream FStream = new TFileStream(FileName, fmCreate);
        try
        {
            SaveToStream(AppVersion, FStream, Param);
        }
        finally
        {
            ((TStream) FStream).Free();
        }
    }

    /// <summary>
    /// Parses S as XML and builds a model without attaching it to this manager. The file-version
    /// text, or "" if missing, is passed to ReadFromXmlElement. A document without an "md" element
    /// gives null, and FileAppVersion is still set.
    /// </summary>
    public TMd LoadModel([In] string AppVersion, TStream S, out string FileAppVersion)
    {
        TMd Result = null;
        string FileVersion;
        // The path list lives for the whole read so that the catch block can report it. It is
        // freed on both the success path and the failure path.
        FLastReadPath = new TStringList();
        try
        {
            IXMLDocument Doc = new TXMLDocument((System.ComponentModel.Component) null);
            Doc.SetOptions(default(TXMLDocOptions));
            Doc.SetParseOptions(TParseOptions.poPreserveWhiteSpace);
            Doc.LoadFromStream(S);
            IXMLNode DocRootNode = Doc.GetDocumentElement();
            
            IXMLNode AppVerionNode = DocRootNode.GetChildNodes().FindNode("app-version");
            if (AppVerionNode != null)
                FileAppVersion = AppVerionNode.GetText();
            else
                FileAppVersion = "";
            
            IXMLNode FileVersionNode = DocRootNode.GetChildNodes().FindNode("file-version");
            if (FileVersionNode != null)
                FileVersion = FileVersionNode.GetText();
            else
                FileVersion = "";
            
            IXMLNode MdNode = DocRootNode.GetChildNodes().FindNode("md");

            if (MdNode != null)
            {
                IXMLNode ClassSelectorNode = MdNode.GetChildNodes().FindNode("cs");
                Result = TRegisteredModels.GetInstance(TRegisteredModels.Meta.Instance).FindRegisterdModel(ClassSelectorNode.GetText()).ReadFromXmlElement(MdNode, FileVersion, TMd.TYesNo.No) as TMd;
            }

            // A failure while freeing the list on the success path is ignored and does not turn a
            // good read into an error.
            try
            {
                object tempVal = FLastReadPath;
                SysUtils.FreeAndNil(ref tempVal);
                FLastReadPath = (TStringList) tempVal;
            }
            catch (Exception)
            {
            }
        }
        catch (Exception E)
        {
            // Builds the read path for the log from whatever FLastReadPath holds, as comma text.
            // It falls back to "No path" when the list is nil or reading it fails.
            string PathMessage;
            try
            {
                if (FLastReadPath != null)
                    PathMessage = ((TStrings) FLastReadPath).CommaText;
                else
                    PathMessage = "No path";
            }
            catch (Exception __E)
            {
                System.Exception ExeptionOccured = __E is System.Runtime.CompilerServices.RuntimeWrappedException ? (System.Exception) ((System.Runtime.CompilerServices.RuntimeWrappedException) __E).WrappedException : __E;
                PathMessage = "No path";
            }

            ILogDataFacadeDelphiUnit.TLogDataFacadeDelphiHelper.SaveLogMessage(ILogDataFacadeDelphiUnit.TLogLevelEnumDelphi.SystemError, 
            SysUtils.Format("MV:TModelManager.LoadModel [ClassName=%s] [Msg=%s] [ReadPath=%s",
             new object[]{TObjectHelper.ClassName(Borland.Delphi.Units.System.GetMetaFromObject(E)), E.Message, PathMessage}), E);
            
            try
            {
            	object tempVal = FLastReadPath;
                SysUtils.FreeAndNil(ref tempVal);
            	FLastReadPath = (TStringList) tempVal;
            }
            catch (Exception __E)
            {
                System.Exception dummy = __E is System.Runtime.CompilerServices.RuntimeWrappedException ? (System.Exception) ((System.Runtime.CompilerServices.RuntimeWrappedException) __E).WrappedException : __E;
            }
            // The original exception is rethrown after logging, so callers such as LoadFromStream
            // and CopyModel still see the failure.
            throw;
        }

        return Result;
    }
    
    /// <summary>
    /// Writes aModel to S as a full manager document. The root element gets app-version and
    /// file-version "1.01" before the model element, which is the layout LoadModel reads. Param is
    /// passed through to the model's writer. Failures are logged like in SaveModelToFile and then
    /// rethrown.
    /// </summary>
    public void SaveModel(TMd aModel, [In] string AppVersion, TStream S, [In, Optional, DefaultParameterValue(null)] TWriteXmlParam Param)
    {
        FLastWrittenMd = null;
        try
        {
            IXMLDocument Doc = new TXMLDocument((System.ComponentModel.Component) null);
            Doc.SetOptions(default(TXMLDocOptions));
            Doc.SetParseOptions(TParseOptions.poPreserveWhiteSpace);
            Doc.SetActive(true);
            Doc.SetEncoding("ISO-8859-1");
            Doc.SetDocumentElement(Doc.CreateElement("xml-model-manager", ""));
            TMd.AppendTextNode(TMd.Meta.Instance, Doc.GetDocumentElement(), "app-version", AppVersion);
            TMd.AppendTextNode(TMd.Meta.Instance, Doc.GetDocumentElement(), "file-version", "1.01");
            aModel.ToXmlElement(Doc.GetDocumentElement(), Param);
            Doc.SaveToStream(S);
        }
        catch (Exception E1)
        {
            Exception E = E1;
            string MdAddressString = "";
            if (FLastWrittenMd != null)
                MdAddressString = TMd.ClassName(Borland.Delphi.Units.System.GetMetaFromObject(FLastWrittenMd) as TMd.Meta) + 
                    " Address=" + FLastWrittenMd.GetAddress().GetAsString();
            ILogDataFacadeDelphiUnit.TLogDataFacadeDelphiHelper.SaveLogMessage(ILogDataFacadeDelphiUnit.TLogLevelEnumDelphi.SystemError, 
                SysUtils.Format("MV:TModelManager.SaveModel [ClassName=%s] [Msg=%s] [WhatModel=%s]",
                new object[]{TObjectHelper.ClassName(Borland.Delphi.Units.System.GetMetaFromObject(E)), E.Message, MdAddressString}), E);
            FLastWrittenMd = null;
            throw;
        }
    }
 
    /// <summary>
    /// Resolves an address starting at the root model. The first path segment must begin with the
    /// root's Id, compared without regard to case. Whatever follows the Id in that segment is
    /// passed on with index 1 to continue the lookup. For example, root Id "Plan" and first segment
    /// "plan[2]" give the remainder "[2]". The result is null if the address has no segments, there
    /// is no root model or the prefix does not match.
    /// </summary>
    public TMd GetModelWithAddress(IAddress Address)
    {
        TMd Result = null;
        if (Address.PathIndexCount() > 0)
        {
            string FirstAddress = Address.GetAddressPathIndex(0);
            if (FModel != null)
            {
                string FModelId = FModel.Id;
                // Delphi Copy is 1-based, so Copy(FirstAddress, 1, n) takes the first n
                // characters. The next line's Copy from n+1 takes the rest of the segment. A
                // segment that only starts with the Id, such as "PlanB" for "Plan", also passes
                // this test, leaving "B" as the remainder.
                if (SysUtils.AnsiSameText(Borland.Delphi.Units.System.Copy(FirstAddress, 1, (FModelId == null ? 0 : FModelId.Length)), FModelId))
                {
                    string NewFirstAddress = Borland.Delphi.Units.System.Copy(FirstAddress, (FModelId == null ? 0 : FModelId.Length) + 1, (FirstAddress == null ? 0 : FirstAddress.Length));
                    Result = FModel.GetModelFromAddressAndIndex(Address, NewFirstAddress, 1);
                }
            }
        }
        return Result;
    }

    /// <summary>
    /// Wraps the string in a TAddress and delegates to the IAddress overload.
    /// </summary>
    public TMd GetModelWithAddress([In] string Address)
    {
        TMd Result = GetModelWithAddress(new TAddress(Address, "", TAddress.TYesNo.No));
        return Result;
    }

    /// <summary>
    /// AndAllChildren is stored with the registration in the observer list. With true, the observer
    /// is presumably also told about changes below that address.
    /// </summary>
    public void RegisterObserverToModel(IAddress Address, IObserver Observer, [In, Optional, DefaultParameterValue(false)] bool AndAllChildren)
    {
        FObserverList.Add(Address, Observer, AndAllChildren);
    }
    
    public void UnregisterObserverInModel(IAddress Address, IObserver Observer)
    {
        FObserverList.Remove(Address, Observer);
    }

    public void RemoveAllObservers()
    {
        FObserverList.Clear();
    }

    /// <summary>
    /// Parses the string address and delegates to the IAddress overload. An address that resolves
    /// to nothing is silently ignored.
    /// </summary>
    public void DeleteModel([In] string Address)
    {
        IAddress FAddress = new TAddress(Address, "", TAddress.TYesNo.No);
        DeleteModel(FAddress);
    }
    /// <summary>
    /// A model with an owner is extracted from its parent. A model without one is treated as the
    /// root: the manager drops it and notifies observers under "/". In both cases the model is then
    /// freed, so any outside references to it become invalid.
    /// </summary>
    public void DeleteModel(IAddress Address)
    {
        TMd FModelForAddress = GetModelWithAddress(Address);
        if (FModelForAddress != null)
        {
            if (FModelForAddress.FOwner != null)
            {
                FModelForAddress.FOwner.ExtractModel(FModelForAddress);
            }
            else
            {
                FModel.ModelManager = (TModelManager )null;
                FModel = null;
                FObserverList.NotifyObserversUnderAddress("/", TObserverEvent.oeChanged);
            }
            FModelForAddress.Free();
        }
    }
    
    /// <summary>
    /// Nothing happens unless both the model and the new parent resolve. The model is detached from
    /// its current owner, or from the manager if it is the root, and observers at its old address
    /// are notified. It is then added to the new parent; unlike DeleteModel, it is not freed.
    /// </summary>
    public void MoveModel(IAddress ModelAddress, IAddress NewParentModelAddress)
    {
        TMd FModelForAddress = GetModelWithAddress(ModelAddress);
        if (FModelForAddress != null)
        {
            TMd FNewParentModelForAddress = GetModelWithAddress(NewParentModelAddress);
            if (FNewParentModelForAddress != null)
            {
                if (FModelForAddress.FOwner != null)
                {
                    FModelForAddress.FOwner.ExtractModel(FModelForAddress);
                }
                else
                {
                    FModel.ModelManager = (TModelManager )null;
                    FModel = null;
                    FObserverList.NotifyObserversUnderAddress("/", TObserverEvent.oeChanged);
                }
                FObserverList.NotifyObserversUnderAddress(ModelAddress.GetAsString(), TObserverEvent.oeChanged);
                FNewParentModelForAddress.AddModel(FModelForAddress, true);
            }
        }
    }
    
    /// <summary>
    /// Copies a model through a memory stream. It is saved with SaveModel, read back with LoadModel
    /// as a separate object, renamed to the last segment of ToAddress and added under ToAddress's
    /// owner. For example, a target with segments A, B, C gives the copy the Id "C" and places it
    /// under the model at A/B.
    /// </summary>
    public void CopyModel(IAddress FromAddress, IAddress ToAddress)
    {
        TMemoryStream MemoryStream = new TMemoryStream();
            try
            {
                TMd FModelForAddress = GetModelWithAddress(FromAddress);
                if (FModelForAddress != null)
                {
                    SaveModel(FModelForAddress, "", MemoryStream, null);
                    // The stream has to be rewound after writing, or LoadModel would start reading
                    // at its end.
                    MemoryStream.Position = 0;
                    // Only a target without a row index, where GetRow returns -1, is supported.
                    // Any indexed target raises the exception below. The check happens after the
                    // source has already been serialized.
                    if (ToAddress.GetRow() == -1)
                    {
                        // An existing model at the target address is deleted first, through the
                        // manager it belongs to, so the copy replaces it rather than sitting
                        // beside it.
                        TMd CopiedModel = GetModelWithAddress(ToAddress);
                        if (CopiedModel != null)
                        {
                            CopiedModel.FModelManager.DeleteModel(ToAddress);
                        }
                        string tempVal;
                        CopiedModel = LoadModel("", MemoryStream, out tempVal);
                        CopiedModel.FId = ToAddress.GetAddressPathIndex(ToAddress.PathIndexCount() - 1);
                        // The owner address must resolve to a model, because AddModel is called on
                        // the result directly.
                        GetModelWithAddress(ToAddress.GetOwnerAddress()).AddModel(CopiedModel, false);
                        FObserverList.NotifyObserversUnderAddress(ToAddress.GetAsString(), TObserverEvent.oeChanged);
                    }
                    else
                    {
                        throw new System.Exception("TModelManager.CopyModel: Indexed \"To address\" is not supported.");
                    }
                }
            }
            finally
            {
                ((TStream) MemoryStream).Free();
            }
    }

    /// <summary>
    /// The parent address must be non-null, have at least one segment and have a non-empty first
    /// segment. Otherwise the call goes to the overload with a null parent, which always throws
    /// cCanNotAddModel. An address that is valid but does not resolve throws cCanNotFindParentModel
    /// with that address in the message.
    /// </summary>
    public TMd AddModel(IAddress ParentModelAddress, TMd Model)
    {
        TMd Result = null;
        if ((ParentModelAddress != null) && (ParentModelAddress.PathIndexCount() > 0) && 
            (System.String.CompareOrdinal(ParentModelAddress.GetAddressPathIndex(0) ?? "", "") > 0))
        {
            TMd ParentModel = GetModelWithAddress(ParentModelAddress);
            if (ParentModel != null)
            {
                Result = AddModel(ParentModel, Model); 
            }
            else
            {
                throw Borland.Vcl.ExceptionHelper.CreateFmt(Borland.Delphi.Units.System.GetMetaFromHandle(typeof(System.Exception).TypeHandle), Borland.Delphi.Units.System.LoadResString(typeof(Units.MvModelUnit), "MvModelUnit:cCanNotFindParentModel"), new object[]{ParentModelAddress.GetAsString()});
            }
        }
        else
        {
            Result = AddModel((TMd) null, Model); 
        }
        return Result;
    }

    /// <summary>
    /// Returns the same Model object that was passed in. The model always goes under a parent; a
    /// null parent throws, so this cannot set the root model, which only the Model property and
    /// loading do.
    /// </summary>
    public TMd AddModel(TMd ParentModel, TMd Model)
    {
        TMd Result = Model; 
        if (ParentModel != null)
        {
            ParentModel.AddModel(Model, true);
        }
        else
        {
            throw new System.Exception(Borland.Delphi.Units.System.LoadResString(typeof(Units.MvModelUnit), "MvModelUnit:cCanNotAddModel"));
        }
        return Result;
    }

    /// <summary>
    /// True exactly when GetModelWithAddress finds a model, with the same prefix rule on the first
    /// segment.
    /// </summary>
    public bool ModelExists(IAddress Address)
    {
        bool Result = (GetModelWithAddress(Address) != null);
        return Result;
    }

    /// <summary>
    /// Both branches detach and free the root model and then raise OnInit. With FreeObserverList
    /// true, all observers are dropped and none are notified. With false, the observers stay
    /// registered and are notified under "/" after FModel is nil, so they see an empty manager
    /// before the old model is freed.
    /// </summary>
    public void Clear([In, Optional, DefaultParameterValue(false)] bool FreeObserverList)
    {
        TMd FModelForClear;
        if (FreeObserverList)
        {
            if (FModel != null)
            {
                FModel.ModelManager = (TModelManager )null;
                FModel.set_OnChanged((TModelChangeEvent )null);
            }
            FObserverList.Clear();
            object tempVal = FModel;
            SysUtils.FreeAndNil(ref tempVal);
            FModel = (TMd) tempVal;
        }
        else
        {
            if (FModel != null)
            {
                FModel.ModelManager = (TModelManager )null;
                FModel.set_OnChanged((TModelChangeEvent )null);
            }
            FModelForClear = FModel;
            FModel = null;
            FObserverList.NotifyObserversUnderAddress("/", TObserverEvent.oeChanged);            
            if (FModelForClear != null)
                FModelForClear.Free();
        }
        DoOnInit();
    }
    
    /// <summary>
    /// Hands the root model to the caller without freeing it, and observers are notified under "/".
    /// FModel is used without a null check, so calling this with no model throws.
    /// </summary>
    public TMd GetAndRemoveModel()
    {
        FModel.ModelManager = (TModelManager )null;
        TMd Result = FModel;
        FModel.set_OnChanged((TModelChangeEvent )null);
        FModel = null;
        FObserverList.NotifyObserversUnderAddress("/", TObserverEvent.oeChanged);
        return Result;
    }

    /// <summary>
    /// Passes FileName to the observer list, which writes its registrations there.
    /// </summary>
    public void SaveObserverList([In] string FileName)
    {
        FObserverList.SaveObserverList(FileName);
    }

    /// <summary>
    /// Hidden from the designer; setting it goes through SetModel, which frees a different previous
    /// model.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public TMd Model
    {
    	get
    	{
            TMd Result = FModel;
            return Result;
    	}
    	[param: In]
    	set
    	{
            SetModel(value);
    	}
    }
    
    /// <summary>
    /// The filter is stored in a static field and therefore shared by every manager.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public static IReadMdFilter ReadMdFilter
    {
    	get
    	{
            IReadMdFilter Result = FReadMdFilter;
            return Result;
    	}
    	set
    	{
    		FReadMdFilter = value;
    	}
    }
    
    /// <summary>
    /// Reads the manager's flag, which ModelChanged sets to true. Writing goes through SetChanged,
    /// so assigning false also resets the root model's flag.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    public bool Changed
    {
    	get
    	{
            bool Result = FChanged;
            return Result;
    	}
    
    	set
    	{
            SetChanged(value);
    	}
    }
    /// <summary>
    /// Synchronized methods lock on this instance, so the accessors for all four events share one
    /// lock.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TInitModelManagerEvent get_OnInit()
{
            TInitModelManagerEvent Result = FOnInit;
            return Result;
}
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnInit(TInitModelManagerEvent Value)
{
            FOnInit = Value;
}

    /// <summary>
    /// Adding a handler replaces the current one instead of chaining, so only the last handler
    /// added is called. Removing clears the event only when the given delegate equals the stored
    /// one.
    /// </summary>
    public event TInitModelManagerEvent OnInit
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            set_OnInit(value);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            if (FOnInit == value)
                set_OnInit(null);
        }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TAddressDidNotExistEvent get_OnAddressDidNotExist()
{
            TAddressDidNotExistEvent Result = FOnAddressDidNotExist;
            return Result;
}
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnAddressDidNotExist(TAddressDidNotExistEvent Value)
{
            FOnAddressDidNotExist = Value;
}

    /// <summary>
    /// Single-handler event, like OnInit. With no handler, DoOnAddressDidNotExist returns false.
    /// </summary>
    public event TAddressDidNotExistEvent OnAddressDidNotExist
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            set_OnAddressDidNotExist(value);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            if (FOnAddressDidNotExist == value)
                set_OnAddressDidNotExist(null);
        }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TManagerLoadedEvent get_OnManagerLoaded()
{
            TManagerLoadedEvent Result = FOnManagerLoaded;
            return Result;
}
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnManagerLoaded(TManagerLoadedEvent Value)
{
            FOnManagerLoaded = Value;
}

    /// <summary>
    /// Single-handler event, raised by LoadFromStream after every successful read, whether or not a
    /// model was found.
    /// </summary>
    public event TManagerLoadedEvent OnManagerLoaded
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            set_OnManagerLoaded(value);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            if (FOnManagerLoaded == value)
                set_OnManagerLoaded(null);
        }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TManagerChangeEvent get_OnChanged()
{
            TManagerChangeEvent Result = FOnChanged;
            return Result;
}
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnChanged(TManagerChangeEvent Value)
{
            FOnChanged = Value;
}

    /// <summary>
    /// Single-handler event, raised by ModelChanged whenever the root model reports a change.
    /// </summary>
    public event TManagerChangeEvent OnChanged
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            set_OnChanged(value);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            if (FOnChanged == value)
                set_OnChanged(null);
        }
    }
    
        /// <summary>
        /// The component members from here on pass straight to TComponentHelper, which keeps name,
        /// tag, owner, children and streaming state for this instance.
        /// </summary>
        [return : Borland.Vcl.TComponentName]
        protected internal string GetName() { return TComponentHelper.GetName(this); }

        [global::System.Runtime.CompilerServices.SpecialName]
        [return : Borland.Vcl.TComponentName]
        public string get_Name() { return GetName(); }

        protected internal virtual void SetName([In] [Borland.Vcl.TComponentName] string NewName) { TComponentHelper.SetName(this, NewName); }
        void Borland.Vcl.IDesignerHook.SetName(string NewName) { this.SetName(NewName); }

        [global::System.Runtime.CompilerServices.SpecialName]
        public void set_Name([In] [Borland.Vcl.TComponentName] string NewName) { SetName(NewName); }

        /// <summary>
        /// Asks TComponentHelper whether the Name property has to be written when the component is
        /// streamed.
        /// </summary>
        public bool stored_Name() { return TComponentHelper.stored_Name(this); }

        [return : Borland.Vcl.Variant]
        protected internal object GetTag() { return TComponentHelper.GetTag(this); }

        /// <summary>
        /// Tag is stored by TComponentHelper, not by a field in this class.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [Borland.Vcl.Variant]
        public object Tag
        {
            [return : Borland.Vcl.Variant]
            get { return GetTag(); }
            [param : Borland.Vcl.Variant]
            set { SetTag(value); }
        }

        protected internal void SetTag([Borland.Vcl.Variant] object Value) { TComponentHelper.SetTag(this, Value); }

        protected internal void ChangeName([In] [Borland.Vcl.TComponentName] string NewName) { TComponentHelper.ChangeName(this, NewName); }

        /// <summary>
        /// The virtual protected form is the point to override. The explicit IStreamPersist member
        /// next to it forwards here.
        /// </summary>
        protected internal virtual void DefineProperties(TFiler Filer) { TComponentHelper.DefineProperties(this, Filer); }
        void Borland.Vcl.IStreamPersist.DefineProperties(Borland.Vcl.TFiler Filer) { this.DefineProperties(Filer); }

        protected internal virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root) { TComponentHelper.GetChildren(this, Proc, Root); }
        void Borland.Vcl.IDesignerHook.GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root) { this.GetChildren(Proc, Root); }

        protected internal virtual System.ComponentModel.Component GetChildOwner() { return TComponentHelper.GetChildOwner(this); }
        System.ComponentModel.Component Borland.Vcl.IDesignerHook.GetChildOwner() { return this.GetChildOwner(); }

        protected internal virtual System.ComponentModel.Component GetChildParent() { return TComponentHelper.GetChildParent(this); }
        System.ComponentModel.Component Borland.Vcl.IDesignerHook.GetChildParent() { return this.GetChildParent(); }

        protected internal virtual System.MarshalByRefObject GetOwner() { return TComponentHelper.GetOwner(this); }
        System.MarshalByRefObject Borland.Vcl.IStreamPersist.GetOwner() { return this.GetOwner(); }

        protected internal Borland.Vcl.TComponentSite GetSiteObject() { return TComponentHelper.GetSiteObject(this); }

        protected internal void HandleDisposed(object Sender, System.EventArgs Args) { TComponentHelper.HandleDisposed(this, Sender, Args); }

        /// <summary>
        /// Free notifications from other components arrive here. A subclass that keeps references
        /// to them should override this method.
        /// </summary>
        protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation) { TComponentHelper.Notification(this, AComponent, Operation); }
        void Borland.Vcl.IDesignerHook.Notification(System.ComponentModel.Component AComponent, Borland.Vcl.TOperation Operation) { this.Notification(AComponent, Operation); }

        protected internal virtual void PaletteCreated() { TComponentHelper.PaletteCreated(this); }
        void Borland.Vcl.IDesignerHook.PaletteCreated() { this.PaletteCreated(); }

        /// <summary>
        /// Reading and writing component state during form streaming is left to TComponentHelper.
        /// The IDesignerHook members forward here.
        /// </summary>
        protected internal virtual void ReadState(TReader Reader) { TComponentHelper.ReadState(this, Reader); }
        void Borland.Vcl.IDesignerHook.ReadState(Borland.Vcl.TReader Reader) { this.ReadState(Reader); }

        protected internal void SetAncestor(bool Value) { TComponentHelper.SetAncestor(this, Value); }

        protected internal void SetDesigning(bool Value, [Optional, DefaultParameterValue(true)] bool SetChildren) { TComponentHelper.SetDesigning(this, Value, SetChildren); }

        protected internal void SetInline(bool Value) { TComponentHelper.SetInline(this, Value); }

        protected internal void SetDesignInstance(bool Value) { TComponentHelper.SetDesignInstance(this, Value); }

        protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order) { TComponentHelper.SetChildOrder(this, Child, Order); }
        void Borland.Vcl.IDesignerHook.SetChildOrder(System.ComponentModel.Component Child, int Order) { this.SetChildOrder(Child, Order); }

        protected internal virtual void Updating() { TComponentHelper.Updating(this); }
        void Borland.Vcl.IDesignerHook.Updating() { this.Updating(); }

        protected internal virtual void Updated() { TComponentHelper.Updated(this); }
        void Borland.Vcl.IDesignerHook.Updated() { this.Updated(); }

        protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In] string CurName, [In] string NewName) { TComponentHelper.ValidateRename(this, AComponent, CurName, NewName); }
        void Borland.Vcl.IDesignerHook.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName) { this.ValidateRename(AComponent, CurName, NewName); }

        protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent) { TComponentHelper.ValidateContainer(this, AComponent); }
        void Borland.Vcl.IDesignerHook.ValidateContainer(System.ComponentModel.Component AComponent) { this.ValidateContainer(AComponent); }

        protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent) { TComponentHelper.ValidateInsert(this, AComponent); }
        void Borland.Vcl.IDesignerHook.ValidateInsert(System.ComponentModel.Component AComponent) { this.ValidateInsert(AComponent); }

        protected internal virtual void WriteState(TWriter Writer) { TComponentHelper.WriteState(this, Writer); }
        void Borland.Vcl.IDesignerHook.WriteState(Borland.Vcl.TWriter Writer) { this.WriteState(Writer); }

        /// <summary>
        /// Frees every component this one owns, through TComponentHelper.
        /// </summary>
        public void DestroyComponents() { TComponentHelper.DestroyComponents(this); }

        public void Destroying() { TComponentHelper.Destroying(this); }

        public virtual bool ExecuteAction(TBasicAction Action) { return TComponentHelper.ExecuteAction(this, Action); }

        public System.ComponentModel.Component FindComponent([In] string AName) { return TComponentHelper.FindComponent(this, AName); }

        public void FreeNotification(System.ComponentModel.Component AComponent) { TComponentHelper.FreeNotification(this, AComponent); }

        public void RemoveFreeNotification(System.ComponentModel.Component AComponent) { TComponentHelper.RemoveFreeNotification(this, AComponent); }

        /// <summary>
        /// Enumerates the components this one owns.
        /// </summary>
        public TComponentEnumerator GetEnumerator() { return TComponentHelper.GetEnumerator(this); }

        public virtual System.ComponentModel.Component GetParentComponent() { return TComponentHelper.GetParentComponent(this); }

        public virtual string GetNamePath() { return TComponentHelper.GetNamePath(this); }

        public virtual bool HasParent() { return TComponentHelper.HasParent(this); }

        public void InsertComponent(System.ComponentModel.Component AComponent) { TComponentHelper.InsertComponent(this, AComponent); }

        public void RemoveComponent(System.ComponentModel.Component AComponent) { TComponentHelper.RemoveComponent(this, AComponent); }

        public virtual void SetParentComponent(System.ComponentModel.Component Value) { TComponentHelper.SetParentComponent(this, Value); }

        public void SetSubComponent(bool IsSubComponent) { TComponentHelper.SetSubComponent(this, IsSubComponent); }

        public virtual bool UpdateAction(TBasicAction Action) { return TComponentHelper.UpdateAction(this, Action); }

        public bool IsImplementorOf([In, Borland.Delphi.IInterface] object I) { return TComponentHelper.IsImplementorOf(this, I); }

        public bool ReferenceInterface([In, Borland.Delphi.IInterface] object I, TOperation Operation) { return TComponentHelper.ReferenceInterface(this, I, Operation); }

        public static void ChangeComponentName(System.ComponentModel.Component Instance, [In] string NewName) { TComponentHelper.ChangeComponentName(Instance, NewName); }

        public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent) { TComponentHelper.SetComponentParent(Instance, Parent); }

        /// <summary>
        /// Copying persistent state is left to TPersistentHelper, through AssignTo and Assign.
        /// </summary>
        protected internal virtual void AssignTo(System.MarshalByRefObject Dest) { TPersistentHelper.AssignTo(this, Dest); }
        void Borland.Vcl.IStreamPersist.AssignTo(System.MarshalByRefObject Dest) { this.AssignTo(Dest); }

        public virtual void Assign(System.MarshalByRefObject Source) { TPersistentHelper.Assign(this, Source); }

        public virtual Borland.Vcl.IDesignerNotify GetRootDesigner() { return TPersistentHelper.GetRootDesigner(this); }

        /// <summary>
        /// Free goes through TObjectHelper and is the method the rest of this class uses to release
        /// objects.
        /// </summary>
        public void Free() { TObjectHelper.Free(this); }

        [return : TAliasType(typeof(TClass))]
        public TClass ClassType() { return TObjectHelper.ClassType(this); }

        /// <summary>
        /// Class-level queries take the Meta instance as Self and are answered by TObjectHelper.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(TModelManager.Meta Self) { return TObjectHelper.ClassName(Self); }

        [TMethod(4u)]
        public static bool ClassNameIs(TModelManager.Meta Self, [In] string Name) { return TObjectHelper.ClassNameIs(Self, Name); }

        [TMethod(4u)]
        [return : TAliasType(typeof(TClass))]
        public static TClass ClassParent(TModelManager.Meta Self) { return TObjectHelper.ClassParent(Self); }

        [TMethod(4u)]
        public static System.Type ClassInfo(TModelManager.Meta Self) { return TObjectHelper.ClassInfo(Self); }

        [TMethod(4u)]
        public static bool InheritsFrom(TModelManager.Meta Self, TClass AClass) { return TObjectHelper.InheritsFrom(Self, AClass); }

        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(TModelManager.Meta Self, [In] string AName) { return TObjectHelper.MethodAddress(Self, AName); }

        [TMethod(4u)]
        public static string MethodName(TModelManager.Meta Self, System.Reflection.MemberInfo ACode) { return TObjectHelper.MethodName(Self, ACode); }

        /// <summary>
        /// Looks up a published field by name through TObjectHelper.
        /// </summary>
        public object FieldAddress([In] string AName) { return TObjectHelper.FieldAddress(this, AName); }

        public void Dispatch(ref object Message) { TObjectHelper.Dispatch(this, ref Message); }

        /// <summary>
        /// Class reference for TModelManager, used where a TClass is needed.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class Meta : TClass
        {
            /// <summary>
            /// Records the TModelManager type handle, which ties this class reference to the type.
            /// </summary>
            public Meta()
            {
                FInstanceTypeHandle = typeof(TModelManager).TypeHandle;
            }

            /// <summary>
            /// Creates a new manager through the constructor, so the owner is registered and the
            /// observer list exists.
            /// </summary>
            public virtual object Create(System.ComponentModel.Component Owner)
            {
                object Result = new TModelManager(Owner);
                return Result;
            }

            /// <summary>
            /// Passes registry registration for the given ClassID and ProgID to TComponentHelper.
            /// </summary>
            protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
            {
                TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }
        }
    }
}
