using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace MvModelUnit
{
    /// <summary>
    /// Options handed to ToXmlElement by a caller that saves a model; the plain write needs none.
    /// </summary>
    [TUnitName("MvModelUnit")]
    public class TWriteXmlParam
    {
    }

    /// <summary>
    /// A node of the model tree. It holds its child models by id, knows its owner and its model
    /// manager, writes itself to an "md" element (class selector "cs", "id", then its own data and
    /// its children) and tells the manager's observers when it changes.
    /// </summary>
    [TUnitName("MvModelUnit")]
    public partial class TMd : IDisposable
    {
        public enum TYesNo : byte { No, Yes }

        /// <summary>The options a form model is read from XML with (its "CreateXml" constructor); no file names a value.</summary>
        public enum __n61fe8b8c67aa6043a72eb7fa
        {
        }

        protected internal string FId;
        protected internal TMd FOwner;
        protected internal TModelManager FModelManager;
        protected internal bool FChanged;
        protected internal TModelChangeEvent FOnChanged;
        protected internal readonly List<TMd> FModels = new List<TMd>();
        protected internal bool Disposed_;

        public TMd(string Id)
        {
            FId = Id ?? "";
        }

        protected TMd() : this("")
        {
        }

        public string Id
        {
            get { return FId; }
        }

        public TMd Owner
        {
            get { return FOwner; }
        }

        public TModelManager ModelManager
        {
            get { return FModelManager; }
            set
            {
                FModelManager = value;
                foreach (TMd Md in FModels)
                    Md.ModelManager = value;
            }
        }

        public bool Changed
        {
            get { return FChanged; }
            set
            {
                FChanged = value;
                if (!value)
                    foreach (TMd Md in FModels)
                        Md.Changed = false;
            }
        }

        public TModelChangeEvent get_OnChanged()
        {
            return FOnChanged;
        }

        public void set_OnChanged(TModelChangeEvent Value)
        {
            FOnChanged = Value;
        }

        /// <summary>
        /// OnChanged as the WPF view models subscribe to it (+=, -=).
        /// </summary>
        public event TModelChangeEvent OnChanged
        {
            add { FOnChanged += value; }
            remove { FOnChanged -= value; }
        }

        public int ModelCount()
        {
            return FModels.Count;
        }

        public TMd GetModel(int Index)
        {
            return FModels[Index];
        }

        /// <summary>
        /// The model's value as text; a model that holds no value gives "".
        /// </summary>
        public virtual string ValueAsString()
        {
            return "";
        }

        public TMd FindModel([In] string Id)
        {
            foreach (TMd Md in FModels)
                if (SysUtils.AnsiSameText(Md.FId, Id))
                    return Md;
            return null;
        }

        /// <summary>
        /// The child with this id; with Recursive the first model with it anywhere below.
        /// </summary>
        public TMd FindModel([In] string Id, bool Recursive)
        {
            TMd Result = FindModel(Id);
            for (int I = 0; Result == null && Recursive && I < FModels.Count; I++)
                Result = FModels[I].FindModel(Id, true);
            return Result;
        }

        /// <summary>
        /// The model at an address relative to this one, "checklist" or "grid/answer[2]".
        /// </summary>
        public TMd GetModelWithAddress([In] string Address)
        {
            TAddress A = new TAddress(Address);
            return A.PathIndexCount() == 0 ? this : GetModelFromAddressAndIndex(A, "", 0);
        }

        /// <summary>
        /// The model at the address relative to this model (as the text form above).
        /// </summary>
        public TMd GetModelWithAddress(IAddress Address)
        {
            return Address.PathIndexCount() == 0 ? this : GetModelFromAddressAndIndex(Address, "", 0);
        }

        /// <summary>
        /// Makes Model a child of this model; with Notify the observers under its address hear of it.
        /// </summary>
        public TMd AddModel(TMd Model, bool Notify = true)
        {
            if (Model.FOwner != null)
                Model.FOwner.ExtractModel(Model);
            FModels.Add(Model);
            Model.FOwner = this;
            Model.ModelManager = FModelManager;
            if (Notify)
                DoChanged(TObserverEvent.oeChanged);
            return Model;
        }

        /// <summary>
        /// Takes Model out of this model's children without freeing it.
        /// </summary>
        public TMd ExtractModel(TMd Model)
        {
            if (FModels.Remove(Model))
            {
                Model.FOwner = null;
                Model.ModelManager = null;
                DoChanged(TObserverEvent.oeChanged);
            }
            return Model;
        }

        /// <summary>
        /// The name of this model inside its owner's address ("id", or "id[row]" for an indexed cell).
        /// </summary>
        protected internal virtual string AddressName(TMd Child)
        {
            return Child.FId;
        }

        public IAddress GetAddress()
        {
            string S = "";
            TMd Md = this;
            while (Md != null)
            {
                string Name = Md.FOwner != null ? Md.FOwner.AddressName(Md) : Md.FId;
                S = (Name.StartsWith("[") ? Name : "/" + Name) + S;
                Md = Md.FOwner;
            }
            return new TAddress(S, "", TAddress.TYesNo.No);
        }

        /// <summary>
        /// The model an index such as "[2]" selects below this one: the child at that position, counted from 1.
        /// </summary>
        protected internal virtual TMd GetIndexedModel(int Index)
        {
            return (Index >= 1 && Index <= FModels.Count) ? FModels[Index - 1] : null;
        }

        /// <summary>
        /// Follows Address from path element PathIndex on, IndexStr being what was left of the
        /// element that led here (an index like "[2]", or empty).
        /// </summary>
        public TMd GetModelFromAddressAndIndex(IAddress Address, [In] string IndexStr, int PathIndex)
        {
            TMd Md = this;
            if (!string.IsNullOrEmpty(IndexStr))
            {
                int Index;
                if (!TAddress.ParseIndex(IndexStr, out Index))
                    return null;
                Md = GetIndexedModel(Index);
                if (Md == null)
                    return null;
            }
            if (PathIndex >= Address.PathIndexCount())
                return Md;
            string Name, Rest;
            TAddress.SplitElement(Address.GetAddressPathIndex(PathIndex), out Name, out Rest);
            TMd Child = Md.FindModel(Name);
            if (Child == null)
                return null;
            return Child.GetModelFromAddressAndIndex(Address, Rest, PathIndex + 1);
        }

        /// <summary>
        /// Marks the model changed, tells the OnChanged of the model and of each model above it (the
        /// root's last) and the observers of this address.
        /// </summary>
        protected internal void DoChanged(TObserverEvent Event)
        {
            FChanged = true;
            TMd Root = this;
            while (Root.FOwner != null)
            {
                Root.FOwner.FChanged = true;
                Root = Root.FOwner;
            }
            for (TMd Md = this; Md != null; Md = Md.FOwner)
                if (Md.FOnChanged != null)
                    Md.FOnChanged(this);
            if (FModelManager != null)
                FModelManager.NotifyModelChanged(this, Event);
        }

        [TMethod(4u)]
        public static void AppendTextNode(TMd.Meta Self, IXMLNode Parent, [In] string Name, [In] string Text)
        {
            Parent.AddChild(Name).SetText(Text);
        }

        [TMethod(4u)]
        public static string ClassName(TMd.Meta Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        /// <summary>
        /// Appends this model as an "md" element under ParentElement.
        /// </summary>
        public void ToXmlElement(IXMLNode ParentElement, TWriteXmlParam Param)
        {
            TModelManager.FLastWrittenMd = this;
            IXMLNode Node = ParentElement.AddChild("md");
            AppendTextNode(TMd.Meta.Instance, Node, "cs", TRegisteredModels.ClassSelector(GetType()));
            AppendTextNode(TMd.Meta.Instance, Node, "id", FId);
            WriteData(Node, Param);
            WriteExtenders(Node);
            foreach (TMd Md in FModels)
                Md.ToXmlElement(Node, Param);
        }

        /// <summary>
        /// Writes what a model class holds beside its children; a plain model holds nothing more.
        /// </summary>
        protected internal virtual void WriteData(IXMLNode Node, TWriteXmlParam Param)
        {
        }

        /// <summary>
        /// Reads what WriteData wrote.
        /// </summary>
        protected internal virtual void ReadData(IXMLNode Node, [In] string FileVersion)
        {
        }

        /// <summary>
        /// Reads id, own data and children from an "md" element written by ToXmlElement.
        /// </summary>
        protected internal virtual void ReadXmlElement(IXMLNode Node, [In] string FileVersion)
        {
            IXMLNode IdNode = Node.GetChildNodes().FindNode("id");
            FId = IdNode != null ? IdNode.GetText() : "";
            if (TModelManager.FLastReadPath != null)
                TModelManager.FLastReadPath.Add(FId);
            ReadData(Node, FileVersion);
            IXMLNodeList Nodes = Node.GetChildNodes();
            for (int I = 0; I < Nodes.GetCount(); I++)
            {
                IXMLNode Child = Nodes.Get(I);
                if (Child.GetNodeName() == ExtenderTag)
                    ReadExtender(Child);
                if (Child.GetNodeName() != "md")
                    continue;
                TMd Md = ReadChild(Child, FileVersion);
                if (Md != null)
                    AddChildOnRead(Md);
            }
            if (TModelManager.FLastReadPath != null && TModelManager.FLastReadPath.Count > 0)
                TModelManager.FLastReadPath.Delete(TModelManager.FLastReadPath.Count - 1);
        }

        /// <summary>
        /// Places a child read from the file; a plain model keeps it among its children.
        /// </summary>
        protected internal virtual void AddChildOnRead(TMd Md)
        {
            FModels.Add(Md);
            Md.FOwner = this;
        }

        /// <summary>
        /// Reads one child "md" element, unless the read filter skips its class.
        /// </summary>
        protected internal static TMd ReadChild(IXMLNode Child, [In] string FileVersion)
        {
            string Cs = Child.GetChildNodes().FindNode("cs").GetText();
            if (TModelManager.ReadMdFilter != null && TModelManager.ReadMdFilter.SkipReadMd(Cs))
                return null;
            return TRegisteredModels.GetInstance(TRegisteredModels.Meta.Instance).FindRegisterdModel(Cs).ReadFromXmlElement(Child, FileVersion, TYesNo.No) as TMd;
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                foreach (TMd Md in FModels.ToArray())
                    Md.Free();
                FModels.Clear();
                Disposed_ = true;
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        /// <summary>
        /// The class reference of a model class; ReadFromXmlElement makes a model of that class from an "md" element.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class Meta : TClass
        {
            public static readonly TMd.Meta Instance = new TMd.Meta();

            public Meta()
            {
                FInstanceTypeHandle = typeof(TMd).TypeHandle;
            }

            public Meta(RuntimeTypeHandle Handle)
            {
                FInstanceTypeHandle = Handle;
            }

            public virtual object ReadFromXmlElement(IXMLNode Node, [In] string FileVersion, TYesNo Notify)
            {
                TMd Result = (TMd)Activator.CreateInstance(InstanceType, true);
                Result.ReadXmlElement(Node, FileVersion);
                return Result;
            }
        }
    }
}
