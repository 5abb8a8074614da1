/*
 * Captures locked values of Delf forms into an XML template and writes them back into forms later.
 * TDelfTemplateManager.SaveTemplate picks a file name, writes the metadata, passes each form
 * address and the manager's field attribute sets to TDelfFormTemplateDataSaver, and stores the
 * serialized template as the "data.xml" entry of the template file. LoadTemplate extracts that
 * same entry and replays it. TDelfTemplateDataSaver walks a form's metadata through a callback and
 * appends one XML field per locked attribute. Between callback invocations it keeps the current
 * page number, that page's excluded fields and the latest endless row count. On load, the first
 * field of each form decides, optionally through a caller callback, which form instance all of
 * that form's fields go to.
 */
using System;

namespace DelfTemplateManagerUnit
{
    using DcCyveviaAddressUnit;
    using DelfAddressUnit;
    using DelfAttributesUnit;
    using DelfEncodedUnit;
    using DelfFieldsUnit;
    using DelfFormsUnit;
    using DelfInterfaceUnit;
    using DelfTemplateXmlUnit;
    using DelfTypesUnit;
    using CyveviaAddressInterfaceUnit;
    using CyveviaAddressManagerUnit;
    using Cyvevia.Engines.Delf.Base;
    using NoSelectTemplateFileNameUnit;
    using SelectTemplateFileNameUnit;
    using System.ComponentModel;
    using TemplateFileBaseUnit;
    using TemplateFileUnit;
    using TemplateMetadataUnit;
    using TemplateXml;

    public partial class TDelfTemplateDataSaver : System.IDisposable
    {
        /// <summary>
        /// Destination list; each saved value becomes one node appended here through CreateField.
        /// </summary>
        internal IXMLDelfTemplateFieldListType FFieldList;
        internal IDelfAddress FFormAddress;
        /// <summary>
        /// Form id taken from the form address path in the constructor and copied into every
        /// address this saver builds.
        /// </summary>
        internal string FForm;
        internal int FInstance;
        internal TDelfTemplateFieldAttributes FFieldAttributes;
        /// <summary>
        /// Row count of the most recently visited endless section. A field inside that section is
        /// written once per row, so a count of 0 writes none of its rows.
        /// </summary>
        internal int FRowCount;
        /// <summary>
        /// Field numbers, held as strings, excluded on the current page. They are reloaded at every
        /// page, so exclusions never carry over to the next page.
        /// </summary>
        internal Borland.Vcl.TStringList FExcludedFields;
        /// <summary>
        /// Starts at -1, meaning no page has been visited yet. That is the value form-level
        /// attributes saved by Run get. The first page then becomes 1, the next 2, and so on.
        /// </summary>
        internal int FPageIndex;
        protected internal bool Disposed_;

        /// <summary>
        /// Only locked attributes are saved; unlocked ones add nothing to the template. The node
        /// gets the nothing flag, the value of any attribute type, and then the address serialized
        /// into it, so the node records both where the value goes and what it is.
        /// </summary>
        protected internal void AddField(IDelfAddress AAddr, TDcCyveviaAddress ADcAddr)
        {
            if (TDelfAttributes.IsLocked(AAddr))
            {
                IXMLDelfTemplateFieldType lField = CreateField();
                lField.Nothing = TDelfAttributes.IsNothing(AAddr);
                lField.Value = TDelfAttributes.GetAllTypesAttribute(AAddr, false);
                ADcAddr.SaveToXmlNode(lField);
            }
        }

        /// <summary>
        /// Tries to resolve every attribute of one set on the field, building one address per
        /// attribute. It stops at the first one that does not exist. The set counts only if all
        /// resolve. Example: for the set {"accountRowLista","kontoListaSaldoBytTecken"}, if only
        /// the first resolves, the list holds 1 entry against a length of 2. The result is false
        /// and the list is cleared, so the caller can try the next set with an empty list. A null
        /// or empty set returns true with nothing added.
        /// </summary>
        protected internal bool BuildAddressList(Borland.Vcl.TObjectList AList, int AFieldNo, IDelfAddress ALFieldAddress, string[] AAttributes)
        {
            TDcCyveviaAddress lDcAddr = default(TDcCyveviaAddress);
            // A null array is treated as empty: lLast becomes -1 and the loop body never runs.
            int lLast = ((AAttributes != null ? AAttributes.Length : 0) - 1);
            for (int Index = 0; Index <= lLast; Index += 1)
            {
                IDelfAddress lAddr = ALFieldAddress.NewExtendWithAttribute(AAttributes[Index], false);
                if (lAddr != null)
                {
                    // Row and row status are left untouched here; SaveFieldAttributes sets them
                    // only for fields inside an endless section.
                    lDcAddr = new TDcCyveviaAddress();
                    lDcAddr.Form = FForm;
                    lDcAddr.Instance = FInstance;
                    lDcAddr.InstanceStatus = TDcInstanceStatus.dcisUseInstance;
                    lDcAddr.Page = FPageIndex;
                    lDcAddr.Field = AFieldNo;
                    lDcAddr.FieldAttribute = AAttributes[Index];
                    AList.Add(lDcAddr);
                }
                else
                    break;
            }
            bool lResult = (AList.Count == (AAttributes != null ? AAttributes.Length : 0));
            if (!lResult)
                AList.Clear();
            return lResult;
        }

        /// <summary>
        /// Virtual so a subclass can create or place field nodes differently; the base version
        /// appends to the list given to the constructor.
        /// </summary>
        protected internal virtual IXMLDelfTemplateFieldType CreateField() => FFieldList.Add();

        protected internal void GetRowCount(TBinPathObj ABinPath)
        {
            // The final true argument differs from the false used when probing optional
            // attributes, so this lookup always yields an address to read the count from.
            IDelfAddress lAddr = TDelfAddressFactory.New(ABinPath, true).NewExtendWithAttribute("RowCount", true);
            FRowCount = TDelfAttributes.GetIntAttribute(lAddr);
        }

        /// <summary>
        /// Callback for TDelfInterface.IterateMetadata, so it runs in metadata order. A page resets
        /// the per-page state before its fields are reached. An endless section records its row
        /// count before its fields. A field is saved and imsNextSibling is returned, so the
        /// iteration does not descend into it; every other tag continues deeper.
        /// </summary>
        protected internal TIterateMetadataState IterateMetaData(TMetaObj AMeta, bool AInEndless, bool AInField, object AData)
        {
            TIterateMetadataState lResult = TIterateMetadataState.imsDeeper;
            switch (AMeta.MetaTag)
            {
                case TMetaTag.MetaPage:
                    // Turns the initial -1 into 1 on the first page and then adds one per page,
                    // giving 1-based page numbers.
                    FPageIndex = Borland.Vcl.Units.Math.IfThen(FPageIndex < 0, 1, FPageIndex + 1);
                    ReadExcludedFields(AMeta.BinPath);
                    SaveIncludedAttributes(AMeta.BinPath, "IncludeTemplatePageAttributes");
                    break;
                case TMetaTag.MetaEndless:
                    GetRowCount(AMeta.BinPath);
                    break;
                case TMetaTag.MetaField:
                    SaveFieldAttributes(AMeta.BinPath, AInEndless);
                    lResult = TIterateMetadataState.imsNextSibling;
                    break;
            }
            return lResult;
        }

        protected internal void ReadExcludedFields(TBinPathObj ABinPath)
        {
            FExcludedFields.Clear();
            // Extended with false, which can give null when the page has no such attribute; the
            // list then stays empty after the Clear above.
            IDelfAddress lAddr = TDelfAddressFactory.New(ABinPath, true).NewExtendWithAttribute("ExcludedTemplateFields", false);
            if (lAddr != null)
                TEncodedParser.ParseAsStringList(FExcludedFields, TDelfAttributes.GetEncodedAttribute(lAddr), false, false);
        }

        /// <summary>
        /// Saves the values of one field. An excluded field is skipped. Otherwise the first
        /// attribute set in FFieldAttributes that resolves completely is used, and the order of
        /// those sets sets their priority. If no set resolves, the list stays empty and nothing is
        /// written. The list is freed in the finally block, also on the early return.
        /// </summary>
        protected internal void SaveFieldAttributes(TBinPathObj ABinPath, bool AInEndless)
        {
            TDcCyveviaAddress lDcAddr;
            int lRow;
            IDelfAddress lFA, lFAD;
            int lFieldNo;
            Borland.Vcl.TObjectList lObjectList = new Borland.Vcl.TObjectList();
            try
            {
                lFA = TDelfAddressFactory.New(ABinPath, true);
                lFieldNo = TDelfFields.GetFieldNoFromPath(lFA.BinPath.ToStringPath());
                // The excluded list holds text, so the field number is converted with IntToStr
                // before the lookup.
                if (FExcludedFields.IndexOf(Borland.Vcl.Units.SysUtils.IntToStr(lFieldNo)) >= 0)
                {
                    return;
                }
                int lAttrLast = FFieldAttributes.Count - 1;
                for (int lAttrIndex = 0; lAttrIndex <= lAttrLast; lAttrIndex += 1)
                {
                    // Stops at the first set that resolves; a failed attempt has already cleared
                    // the list.
                    if (BuildAddressList(lObjectList, lFieldNo, lFA, FFieldAttributes[lAttrIndex]))
                        break;
                }
                int lAddrLast = lObjectList.Count - 1;
                for (int lAddrIndex = 0; lAddrIndex <= lAddrLast; lAddrIndex += 1)
                {
                    lDcAddr = (TDcCyveviaAddress)lObjectList[lAddrIndex];
                    // Turns the abstract address back into a concrete Delf address in the same
                    // package and root, so the value can be read and checked for locking.
                    lFAD = lDcAddr.GetDelfAddress(ABinPath.Package, ABinPath.Root);
                    if (AInEndless)
                    {
                        // Inside an endless section the same address objects are reused for every
                        // row. Each AddField call serializes the current row into its own node
                        // before the row changes. The Delf path row is 0-based, while the saved
                        // row is 1-based: row 0 of the path is saved as row 1.
                        lDcAddr.RowStatus = TDcRowStatus.dcrsUseRow;
                        int lRowLast = FRowCount - 1;
                        for (lRow = 0; lRow <= lRowLast; lRow += 1)
                        {
                            lFAD.BinPath.Row = lRow;
                            lDcAddr.Row = lRow + 1;
                            AddField(lFAD, lDcAddr);
                        }
                    }
                    else
                        AddField(lFAD, lDcAddr);
                }
            }
            finally
            {
                lObjectList.Free();
            }
        }

        /// <summary>
        /// Saves whole-form or whole-page attributes named in the encoded list stored under
        /// AAttrName, such as "IncludeTemplateFormAttributes". Each entry is saved as an
        /// attribute-valued address (dcvsAttribute) on the current page number, and like a field
        /// value only if locked. With no such list attribute, nothing is saved.
        /// </summary>
        protected internal void SaveIncludedAttributes(TBinPathObj ABinPath, string AAttrName)
        {
            TDcCyveviaAddress lDcAddr;
            Borland.Vcl.TStringList lAttributes = new Borland.Vcl.TStringList();
            try
            {
                IDelfAddress lAddr = TDelfAddressFactory.New(ABinPath, true).NewExtendWithAttribute(AAttrName, false);
                if (lAddr != null)
                {
                    // The first boolean here is true, unlike in ReadExcludedFields, so these two
                    // lists are parsed with different options.
                    TEncodedParser.ParseAsStringList(lAttributes, TDelfAttributes.GetEncodedAttribute(lAddr), true, false);
                    int lLast = lAttributes.Count - 1;
                    for (int lIndex = 0; lIndex <= lLast; lIndex += 1)
                    {
                        lDcAddr = new TDcCyveviaAddress();
                        try
                        {
                            lDcAddr.Form = FForm;
                            lDcAddr.Instance = FInstance;
                            lDcAddr.InstanceStatus = TDcInstanceStatus.dcisUseInstance;
                            lDcAddr.Page = FPageIndex;
                            lDcAddr.ValueStatus = TDcValueStatus.dcvsAttribute;
                            lDcAddr.Attribute = lAttributes[lIndex];
                            AddField(TDelfAddressFactory.New(ABinPath, true).NewExtendWithAttribute(lAttributes[lIndex], true), lDcAddr);
                        }
                        finally
                        {
                            // Freed right after AddField, because by then the address has been
                            // written into the XML node.
                            lDcAddr.Free();
                        }
                    }
                }
            }
            finally
            {
                lAttributes.Free();
            }
        }

        /// <summary>
        /// The constructor stores the shared field attribute sets without copying them, so the
        /// manager that owns them must outlive this saver.
        /// </summary>
        public TDelfTemplateDataSaver(IXMLDelfTemplateFieldListType AFieldList, IDelfAddress AFormAddress, TDelfTemplateFieldAttributes AFieldAttributes) : base()
        {
            FFieldList = AFieldList;
            FFormAddress = AFormAddress;
            FForm = TDelfForms.GetFormIdFromPath(FFormAddress.BinPath.ToStringPath());
            FInstance = FFormAddress.Instance;
            FExcludedFields = new Borland.Vcl.TStringList();
            FFieldAttributes = AFieldAttributes;
            FPageIndex = -1;
        }

        /// <summary>
        /// Frees only the excluded-fields list this object created. The field list, form address
        /// and attribute sets are borrowed. Disposed_ makes repeated calls do nothing.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FExcludedFields.Free();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Form-level attributes are saved first, while FPageIndex is still -1; the metadata walk
        /// then handles pages, endless sections and fields in order. Calling Run twice on one saver
        /// would start from the page counter the first call left behind.
        /// </summary>
        public void Run()
        {
            SaveIncludedAttributes(FFormAddress.BinPath, "IncludeTemplateFormAttributes");
            TDelfInterface.GetInstance().IterateMetadata(new TIterateMetadataEvent(IterateMetaData), FFormAddress, null);
        }

        /// <summary>
        /// The members below forward to TObjectHelper and give this class Delphi TObject style
        /// methods such as Free and ClassName.
        /// </summary>
        public void Free() => Borland.Delphi.TObjectHelper.Free(this);

        public Borland.Delphi.__na21253d601aa31a4612b438b ClassType() => Borland.Delphi.TObjectHelper.ClassType(this);

        public static string ClassName(TDelfTemplateDataSaverClass Self) => Borland.Delphi.TObjectHelper.ClassName(Self);

        public static bool ClassNameIs(TDelfTemplateDataSaverClass Self, string Name) => Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);

        public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(TDelfTemplateDataSaverClass Self) => Borland.Delphi.TObjectHelper.ClassParent(Self);

        public static System.Type ClassInfo(TDelfTemplateDataSaverClass Self) => Borland.Delphi.TObjectHelper.ClassInfo(Self);

        public static bool InheritsFrom(TDelfTemplateDataSaverClass Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass) => Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);

        public static System.Reflection.MemberInfo MethodAddress(TDelfTemplateDataSaverClass Self, string AName) => Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);

        public static string MethodName(TDelfTemplateDataSaverClass Self, System.Reflection.MemberInfo ACode) => Borland.Delphi.TObjectHelper.MethodName(Self, ACode);

        public object FieldAddress(string AName) => Borland.Delphi.TObjectHelper.FieldAddress(this, AName);

        public void Dispatch(ref object Message) => Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);

        /// <summary>
        /// Forces the unit class to initialize before this type is first used.
        /// </summary>
        static TDelfTemplateDataSaver() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.DelfTemplateManagerUnit).TypeHandle);
    }

    public partial class TDelfTemplateManager : System.IDisposable
    {
        /// <summary>
        /// Called once per form, on the form's first field, before anything is written. The
        /// callback may change the address, including form and instance, and choose how the form is
        /// loaded through Option.
        /// </summary>
        public delegate void TLoadCallback(object Sender, ref TDcCyveviaAddress DcAddress, ref TLoadOption Option);
        public enum TLoadOption : byte
        {
            /// <summary>
            /// Writes into the instance stored in the template, creating that form only if it does
            /// not exist yet.
            /// </summary>
            loDefault = 0,
            /// <summary>
            /// Skips the whole form; none of its fields are written.
            /// </summary>
            loIgnore = 1,
            /// <summary>
            /// Moves the form to the next free instance, so existing instances are left as they
            /// are.
            /// </summary>
            loNew = 2,
            /// <summary>
            /// Deletes the stored instance first and then creates it again empty before writing.
            /// </summary>
            loReplace = 3
        }

        /// <summary>
        /// Single shared manager, created on the first GetInstance call.
        /// </summary>
        internal static TDelfTemplateManager FInstance;
        internal TDelfTemplateFieldAttributes FFieldAttributes;
        protected internal bool Disposed_;

        /// <summary>
        /// Registers the attribute sets tried for every saved field, in priority order. A field is
        /// saved through the two-attribute set if both attributes exist on it; otherwise its
        /// "value" attribute is tried.
        /// </summary>
        public TDelfTemplateManager()
        {
            FFieldAttributes = new TDelfTemplateFieldAttributes();
            {
                var lFieldAttributes = FFieldAttributes;
                string[] lAttributes = new string[2];
                lAttributes[0] = "accountRowLista";
                lAttributes[1] = "kontoListaSaldoBytTecken";
                lFieldAttributes.Add(lAttributes);
            }
            {
                var lFieldAttributes = FFieldAttributes;
                string[] lAttributes = new string[1];
                lAttributes[0] = "value";
                lFieldAttributes.Add(lAttributes);
            }
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FFieldAttributes.Free();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Opens an existing template file, reads its "data.xml" entry into memory, parses it and
        /// loads it through the overload below. Both the file and the stream are freed even when
        /// parsing or loading fails.
        /// </summary>
        public void LoadTemplate(string AFileName, Int32 ARootId, string APackageId, TLoadCallback ACallback = null)
        {
            Borland.Vcl.TMemoryStream lStream = new Borland.Vcl.TMemoryStream();
            TTemplateFile lFile = new TTemplateFile(AFileName, TTemplateFileMode.tfmOpen);
            try
            {
                lFile.ExtractStream("data.xml", lStream);
                IXMLDelfTemplateType lTemplate = DelfTemplateXmlUnit.Units.DelfTemplateXmlUnit.LoadDelfTemplate(lStream);
                LoadTemplate(lTemplate, ARootId, APackageId, ACallback);
            }
            finally
            {
                lFile.Free();
                lStream.Free();
            }
        }

        /// <summary>
        /// Writes every field of every form in the template into the package and root given. The
        /// instance chosen on a form's first field (j == 0) is applied to all later fields of that
        /// form through lInstance. If the callback picks loIgnore, the inner loop breaks and the
        /// whole form is skipped.
        /// </summary>
        public void LoadTemplate(IXMLDelfTemplateType aDelfTemplate, Int32 ARootId, string APackageId, TLoadCallback ACallback = null)
        {
            int j;
            int lFieldLast;
            int lInstance = -1;
            IDelfAddress lAddr = null;
            int lFormLast = aDelfTemplate.FormList.GetCount() - 1;
            for (int i = 0; i <= lFormLast; i += 1)
            {
                IXMLDelfTemplateFormType lForm = aDelfTemplate.FormList[i];
                lFieldLast = lForm.FieldList.GetCount() - 1;
                for (j = 0; j <= lFieldLast; j += 1)
                {
                    IXMLDelfTemplateFieldType lField = lForm.FieldList[j];
                    ICyveviaAddress lCyveviaAddr = TCyveviaAddressManager.GetInstance().GetAddress(lField);
                    TDcCyveviaAddress lDcAddr = (TDcCyveviaAddress)lCyveviaAddr.GetAsObject();
                    if (j == 0)
                    {
                        TLoadOption lOption = TLoadOption.loDefault;
                        if (ACallback != null)
                            ACallback(this, ref lDcAddr, ref lOption);
                        if (lOption == TLoadOption.loIgnore)
                            break;
                        // After the delete, FormExists below reports false, so loReplace always
                        // ends with a freshly created form.
                        if (lOption == TLoadOption.loReplace)
                            TDelfForms.DeleteForm(APackageId, ARootId, lDcAddr.Form, lDcAddr.Instance);
                        if (lOption == TLoadOption.loNew)
                            lDcAddr.Instance = TDelfForms.NextFreeInstance(APackageId, ARootId, lDcAddr.Form);
                        if (!TDelfForms.FormExists(APackageId, ARootId, lDcAddr.Form, lDcAddr.Instance))
                            TDelfForms.CreateForm(APackageId, ARootId, lDcAddr.Form, lDcAddr.Instance, ref lAddr);
                        lInstance = lDcAddr.Instance;
                    }
                    // Applies the instance chosen on the form's first field, overriding whatever
                    // instance each later field carries in the template.
                    lDcAddr.Instance = lInstance;
                    lAddr = lDcAddr.GetDelfAddress(APackageId, ARootId);
                    // A field whose address cannot be resolved here is skipped without error.
                    if (lAddr != null)
                        if (lField.Nothing)
                            TDelfAttributes.SetNothing(lAddr);
                        else
                            if (Borland.Delphi.Units.System.Pos("[", Borland.Delphi.Units.System.Copy(lField.Value, 1, 1)) == 0)
                            TDelfAttributes.SetEncodedAttribute(lAddr, lField.Value);
                        else
                            TDelfAttributes.SetAllTypesAttribute(lAddr, lField.Value);
                }
            }
        }

        /// <summary>
        /// Builds a form-level address from package, root, form and instance, leaving the page,
        /// field and attribute parts empty (-1 for the row), and saves that one form.
        /// </summary>
        public void SaveTemplate(string ATemplatePath, string AName, string AAppVersion, Int32 ARootId, string APackageId, string ADelfForm, Int32 ADelfInstance)
        {
            IDelfAddress lAddr = TDelfAddressFactory.New(APackageId, ARootId, ADelfForm, ADelfInstance, "", "", "", -1, "", "", true);
            SaveTemplate(ATemplatePath, AName, AAppVersion, APackageId, new IDelfAddress[] { lAddr });
        }

        public void SaveTemplate(string ATemplatePath, string AName, string AAppVersion, string APackageId, IDelfAddress AFormAddress)
        {
            SaveTemplate(ATemplatePath, AName, AAppVersion, APackageId, new IDelfAddress[] { AFormAddress });
        }

        /// <summary>
        /// Saves one or more forms into a single template file. If the file-name step returns
        /// false, nothing is created and only the metadata object is freed. A null or empty address
        /// array produces a template with no forms.
        /// </summary>
        public void SaveTemplate(string ATemplatePath, string AName, string AAppVersion, string APackageId, params IDelfAddress[] AFormAddress)
        {
            TTemplateFile lFile;
            Borland.Vcl.TMemoryStream lStream;
            IXMLDelfTemplateType lTemplate;
            TTemplateMetadata lTemplateMetaData = new TTemplateMetadata(TTemplateKind.tkTemplate, "");
            string lFileName = default(string);
            try
            {
                lTemplateMetaData.AppVersion = AAppVersion;
                lTemplateMetaData.CreationDate = Borland.Vcl.Units.SysUtils.Date();
                lTemplateMetaData.State = TTemplateState.tsCompleted;
                lTemplateMetaData.TemplateType = "delf-template";
                // Chooses the target file name under ATemplatePath for the "dft" and
                // "delf-template" kind. It returns the updated metadata through the out parameter,
                // replacing the object created above, so the finally block frees that returned
                // one.
                if (TNoSelectTemplateFileName.Execute(ATemplatePath, ATemplatePath, "dft", "delf-template", lTemplateMetaData, default(SelectTemplateFileNameUnit.TSelectTemplateFileName.TOptions), out lTemplateMetaData, ref lFileName))
                {
                    lTemplateMetaData.SetFileName(lFileName);
                    lTemplateMetaData.Name = AName;
                    lStream = new Borland.Vcl.TMemoryStream();
                    lFile = new TTemplateFile(lFileName, TTemplateFileMode.tfmCreate);
                    lTemplate = DelfTemplateXmlUnit.Units.DelfTemplateXmlUnit.NewDelfTemplate();
                    try
                    {
                        lTemplate.AppVersion = AAppVersion;
                        // Metadata is written into the file before the template data is added.
                        lFile.Metadata.Assign(lTemplateMetaData);
                        lFile.WriteMetadata();
                        int lLast = (AFormAddress != null ? AFormAddress.Length : 0) - 1;
                        for (int lIndex = 0; lIndex <= lLast; lIndex += 1)
                        {
                            // Each form gets its own new entry in the template's form list, filled
                            // using the manager's shared attribute sets.
                            TDelfFormTemplateDataSaver.Execute(TDelfFormTemplateDataSaver.dx.Instance, lTemplate.FormList.Add(), AFormAddress[lIndex], FFieldAttributes);
                        }
                        DelfTemplateXmlUnit.Units.DelfTemplateXmlUnit.SaveDelfTemplate(lTemplate, lStream);
                        // Stored as "data.xml", the entry name LoadTemplate extracts.
                        lFile.AddFile("data.xml", lStream);
                    }
                    finally
                    {
                        lFile.Free();
                        lStream.Free();
                    }
                }
            }
            finally
            {
                lTemplateMetaData.Free();
            }
        }

        /// <summary>
        /// Creates the manager on the first call and returns that same object afterwards, so
        /// attribute sets added through FieldAttributes affect all later saves.
        /// </summary>
        public static TDelfTemplateManager GetInstance(TDelfTemplateManagerClass Self)
        {
            if (FInstance == null)
                FInstance = new TDelfTemplateManager();
            return FInstance;
        }

        [Browsable(false)]
        public TDelfTemplateFieldAttributes FieldAttributes => FFieldAttributes;

        /// <summary>
        /// As in the saver, these members forward Delphi TObject style operations to TObjectHelper.
        /// </summary>
        public void Free() => Borland.Delphi.TObjectHelper.Free(this);

        public Borland.Delphi.__na21253d601aa31a4612b438b ClassType() => Borland.Delphi.TObjectHelper.ClassType(this);

        public static string ClassName(TDelfTemplateManagerClass Self) => Borland.Delphi.TObjectHelper.ClassName(Self);

        public static bool ClassNameIs(TDelfTemplateManagerClass Self, string Name) => Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);

        public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(TDelfTemplateManagerClass Self) => Borland.Delphi.TObjectHelper.ClassParent(Self);

        public static System.Type ClassInfo(TDelfTemplateManagerClass Self) => Borland.Delphi.TObjectHelper.ClassInfo(Self);

        public static bool InheritsFrom(TDelfTemplateManagerClass Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass) => Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);

        public static System.Reflection.MemberInfo MethodAddress(TDelfTemplateManagerClass Self, string AName) => Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);

        public static string MethodName(TDelfTemplateManagerClass Self, System.Reflection.MemberInfo ACode) => Borland.Delphi.TObjectHelper.MethodName(Self, ACode);

        public object FieldAddress(string AName) => Borland.Delphi.TObjectHelper.FieldAddress(this, AName);

        public void Dispatch(ref object Message) => Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);

        /// <summary>
        /// Forces the unit class to initialize before this type is first used.
        /// </summary>
        static TDelfTemplateManager() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.DelfTemplateManagerUnit).TypeHandle);
    }
}
