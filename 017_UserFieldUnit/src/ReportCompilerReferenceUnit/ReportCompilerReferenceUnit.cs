/*
 * Keeps a process-wide registry of compile contexts, each tied to an integer id, and lets callers
 * turn tagged report fields into XBRL instance values. Add issues an id, and Find and Delete look
 * it up later. Each reference's GetXBRLInfo* methods follow one pattern. They parse a tag string
 * into value definitions, resolving indirect field references through the data provider. They pick
 * the definition that matches the instance's taxonomies, create a typed value and a context, and
 * register the value. They then return the attribute markup for it. The remaining methods mostly
 * pass through to the XBRL instance and return an empty string or false when no instance is
 * attached.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using DataProviderInterfaceUnit;
using DocumentGeneratorModelManagerUnit;
using XbrlEnumValueDefinitionUnit;
using XbrlExportElementSettingUnit;
using XbrlInstanceUnit;
using XbrlInstanceValueUnit;
using XbrlNameSpaceUnit;
using XbrlPackageTypes;
using XbrlTupleValueDefinitionUnit;
using XbrlUtilsUnit;
using XbrlValueBaseUnit;
using XbrlValueDefinitionUnit;

namespace ReportCompilerReferenceUnit
{
    [TUnitName("ReportCompilerReferenceUnit")]
    public class TReportCompilerReferenceList : IDisposable
    {
        /// <summary>
        /// Created lazily by GetInstance and shared by every caller.
        /// </summary>
        internal static TReportCompilerReferenceList FInstance;
    
        /// <summary>
        /// Static counter shared across all lists. It is only incremented, so ids start at 1 and
        /// are not reused after Delete.
        /// </summary>
        internal static int FCurrId;

        internal TObjectList FList;

        protected internal bool Disposed_;

        public TReportCompilerReferenceList()
        {
            FList = new TObjectList();
        }

        /// <summary>
        /// FreeAndNil frees the list and sets the local to null, so FList ends up null. Disposed_
        /// makes a second call do nothing.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                object obj = FList;
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref obj);
                FList = obj as TObjectList;
                Disposed_ = true;
            }
        }

        /// <summary>
        /// The first call creates the list and later calls return that same object.
        /// </summary>
        public static TReportCompilerReferenceList GetInstance()
        {
            if (FInstance == null)
            {
                FInstance = new TReportCompilerReferenceList();
            }

            TReportCompilerReferenceList result = FInstance;
            return result;
        }

        /// <summary>
        /// Pre-increments the counter, so the first reference gets id 1, the second id 2, and so
        /// on. The caller keeps the returned id to reach the reference later.
        /// </summary>
        public int Add(DocumentGeneratorModelManagerUnit.TDocumentGeneratorModelManager ModelManager, DataProviderInterfaceUnit.IDataProvider DataProvider, XbrlInstanceUnit.TXbrlInstance XBRLInstance)
        {
            int result;
            
            FCurrId++;
            result = FCurrId;
            FList.Add(new TReportCompilerReference(result, ModelManager, DataProvider, XBRLInstance));
            return result;
        }

        /// <summary>
        /// A linear scan that returns the first reference with a matching id, or null. An empty
        /// list skips the loop because jc is -1.
        /// </summary>
        public TReportCompilerReference Find(int Id)
        {
            int i;
            int jc;
            TReportCompilerReference result = null;
            jc = FList.Count - 1;
            i = 0;
            if (jc >= i)
            {
                jc++;
                do
                {
                    if ((FList.get_Items(i) as TReportCompilerReference).Id == Id)
                    {
                        result = FList.get_Items(i) as TReportCompilerReference;
                        break;
                    }

                    i++;
                }
                while (i != jc);
            }

            return result;
        }

        /// <summary>
        /// Removes only the first entry with the id. An id that is not found leaves the list
        /// unchanged.
        /// </summary>
        public void Delete(int Id)
        {
            int i;
            int ic;
            ic = FList.Count - 1;
            i = 0;
            if (ic >= i)
            {
                ic++;
                do
                {
                    if ((FList.get_Items(i) as TReportCompilerReference).Id == Id)
                    {
                        FList.Delete(i);
                        break;
                    }

                    i++;
                }
                while (i != ic);
            }
        }
    }

    /// <summary>
    /// Binds one model manager, data provider and XBRL instance under an id. Its methods resolve
    /// tag strings against that instance.
    /// </summary>
    [TUnitName("ReportCompilerReferenceUnit")]
    public class TReportCompilerReference 
    {
        internal int FId;

        internal DocumentGeneratorModelManagerUnit.TDocumentGeneratorModelManager FModelManager;

        internal IDataProvider FDataProvider;

        internal XbrlInstanceUnit.TXbrlInstance FXBRLInstance;

        /// <summary>
        /// Returns null without parsing when no instance is attached. The parsed list is freed even
        /// if resolution throws. The caller owns the returned copy and must Free it.
        /// </summary>
        internal TXbrlValueDefinition GetXBRLInfo(string XbrlTag)
        {
            TXbrlValueBaseList ValueDefs;
            TXbrlValueDefinition result = null;
            if (XBRLInstance != null)
            {
                ValueDefs = TXbrlUtils.GetValueDefinitionListFromStr(XbrlTag);
                try
                {
                    string tag2;
                    result = GetXbrlValueDefinition(ValueDefs, out tag2);
                }
                finally
                {
                    ValueDefs.Free();
                }
            }

            return result;
        }

        /// <summary>
        /// A field-type list with a field reference is indirect: the provider's current value for
        /// that field is itself a tag string, which is parsed in its place.
        /// </summary>
        internal TXbrlValueDefinition GetXbrlValueDefinition(TXbrlValueBaseList aValueDefs, out string XbrlTag)
        {
            TXbrlValueBaseList ValueDefs;
            TXbrlValueDefinition result = null;
            ValueDefs = null;
            XbrlTag = "";
            // Example: if the provider's field value is empty, the original list is kept. If it is
            // not empty, parsing replaces the original list.
            if ((aValueDefs.ListType == TXbrlListType.tFields) && (aValueDefs.FieldReference != null))
            {
                XbrlTag = DataProvider.ValueAsString(aValueDefs.FieldReference);
                if (!string.IsNullOrEmpty(XbrlTag))
                {
                    try
                    {
                        // When parsing throws, ValueDefs stays null, so aValueDefs becomes null.
                        // The type test below then fails and the result is null.
                        ValueDefs = TXbrlUtils.GetValueDefinitionListFromStr(XbrlTag);
                    }
                    catch (Exception)
                    {
                    }

                    aValueDefs = ValueDefs;
                }
            }

            // Only definition lists can yield a result. Other list kinds, or a null list, return
            // null.
            if (aValueDefs is TXbrlValueDefinitionList)
            {
                TXbrlValueDefinition vdef = (aValueDefs as TXbrlValueDefinitionList).FindByTaxonomy(XBRLInstance.TaxonomyUniqueIds);
                if (vdef != null)
                {
                    // The match is copied into a new definition because the list that holds it is
                    // freed below.
                    result = new TXbrlValueDefinition(0, (TXbrlExportElementSetting) null);
                    result.Assign(vdef);
                }
            }

            // Frees only a list parsed here. The caller's aValueDefs is never freed by this
            // method.
            ValueDefs?.Free();
            return result;
        }
    
        public TReportCompilerReference(int Id, TDocumentGeneratorModelManager ModelManager, IDataProvider DataProvider, TXbrlInstance XBRLInstance)
        {
            FId = Id;
            FModelManager = ModelManager;
            FDataProvider = DataProvider;
            FXBRLInstance = XBRLInstance;
        }

        /// <summary>
        /// aScale shifts the value by a power of ten before it is stored. For example, aValue 1.5
        /// with aScale 3 gives 1500. The same scale is passed on for the attribute text.
        /// </summary>
        public string GetXBRLInfoNumeric(string XbrlTag, [Extended] double aValue, TXbrlDecimals aDecimals, int aScale, TXBRLNumFormat aXbrlNumFormat)
        {
            TXbrlValueDefinition ValueDef;
            TXbrlInstanceValue Value;
            string result = "";
            ValueDef = GetXBRLInfo(XbrlTag);
            if (ValueDef != null)
            {
                // These settings change only this temporary copy, which is freed at the end of the
                // block.
                ValueDef.Decimals = aDecimals;
                ValueDef.XBRLNumFormat = aXbrlNumFormat;
                double scaledValue = aValue * Borland.Vcl.Units.Math.IntPower(10, aScale);
                // A very large scale can push the product to infinity, and that is rejected with
                // an exception. In that case ValueDef is not freed, because the throw skips the
                // Free call.
                if (double.IsInfinity(scaledValue) || double.IsNaN(scaledValue))
                {
                    throw new OverflowException();
                }

                Value = ValueDef.CreateFloatInstance(scaledValue, XBRLInstance, null);
                Value.CreateContext(XBRLInstance, XBRLInstance.ContextList);
                // A value whose context could not be created gets no context reference. It is not
                // added, and the method returns an empty string.
                if (!string.IsNullOrEmpty(Value.ContextRef))
                {
                    XBRLInstance.AddValue(Value);
                    result = XBRLInstance.GetXBRLAttributeForInstanceValueAsString(Value, aScale);
                }

                ValueDef.Free();
            }

            return result;
        }

        /// <summary>
        /// An empty aValue returns an empty string at once, without any lookup. isContinuedField is
        /// reset to false first, so it is true only when a matching definition allows duplicates to
        /// be joined.
        /// </summary>
        public string GetXBRLInfoStr(string XbrlTag, string aValue, ref bool isContinuedField)
        {
            TXbrlValueDefinition ValueDef;
            TXbrlInstanceValue Value;
            string result = "";
            isContinuedField = false;
            if (!string.IsNullOrEmpty(aValue))
            {
                ValueDef = GetXBRLInfo(XbrlTag);
                if (ValueDef != null)
                {
                    isContinuedField = ValueDef.JoinDuplicates;
                    Value = ValueDef.CreateStringInstance(aValue, XBRLInstance);
                    Value.CreateContext(XBRLInstance, XBRLInstance.ContextList);
                    if (!string.IsNullOrEmpty(Value.ContextRef))
                    {
                        XBRLInstance.AddValue(Value);
                        result = XBRLInstance.GetXBRLAttributeForInstanceValueAsString(Value, 0);
                    }

                    ValueDef.Free();
                }
            }

            return result;
        }

        /// <summary>
        /// Same steps as the string variant, but with no guard on the input value: false is still
        /// recorded.
        /// </summary>
        public string GetXBRLInfoBool(string XbrlTag, bool aValue)
        {
            TXbrlValueDefinition ValueDef;
            TXbrlInstanceValue Value;
            string result = "";
            ValueDef = GetXBRLInfo(XbrlTag);
            if (ValueDef != null)
            {
                Value = ValueDef.CreateBooleanInstance(aValue, XBRLInstance);
                Value.CreateContext(XBRLInstance, XBRLInstance.ContextList);
                if (!string.IsNullOrEmpty(Value.ContextRef))
                {
                    XBRLInstance.AddValue(Value);
                    result = XBRLInstance.GetXBRLAttributeForInstanceValueAsString(Value, 0);
                }

                ValueDef.Free();
            }

            return result;
        }

        public string GetXBRLInfoDate(string XbrlTag, TDateTime aValue, TXBRLDateFormat aXbrlDateFormat)
        {
            TXbrlValueDefinition ValueDef;
            TXbrlInstanceValue Value;
            string result = "";
            ValueDef = GetXBRLInfo(XbrlTag);
            if (ValueDef != null)
            {
                Value = ValueDef.CreateDateInstance(aValue, XBRLInstance);
                // The date format is set on the instance value before the context is created and
                // the value is added.
                Value.XBRLDateFormat = aXbrlDateFormat;
                Value.CreateContext(XBRLInstance, XBRLInstance.ContextList);
                if (!string.IsNullOrEmpty(Value.ContextRef))
                {
                    XBRLInstance.AddValue(Value);
                    result = XBRLInstance.GetXBRLAttributeForInstanceValueAsString(Value, 0);
                }

                ValueDef.Free();
            }

            return result;
        }

        /// <summary>
        /// The definition's export setting must be resolved against its own taxonomy's export
        /// settings before a tag name can be derived from it.
        /// </summary>
        public string GetXbrlTagName(string XbrlTag)
        {
            TXbrlValueDefinition ValueDef;
            string result = "";
            ValueDef = GetXBRLInfo(XbrlTag);
            if (ValueDef != null)
            {
                ValueDef.ResolveExportElementSetting(XBRLInstance.get_ExportSettings(ValueDef.TaxonomyUniqueId));
                result = XBRLInstance.GetXBRLTagName(ValueDef.ExportElementSetting);
                ValueDef.Free();
            }
            else
            {
                result = "";
            }

            return result;
        }

        public string GetXbrlHiddenFields()
        {
            string result;
            if (XBRLInstance != null)
            {
                result = XBRLInstance.GetXbrlHiddenFields();
            }
            else
            {
                result = "";
            }

            return result;
        }

        public string GetXbrlReferences()
        {
            string result;
            if (XBRLInstance != null)
            {
                result = XBRLInstance.GetXbrlReferences();
            }
            else
            {
                result = "";
            }

            return result;
        }

        public string GetXbrlResources()
        {
            string result;
            if (XBRLInstance != null)
            {
                result = XBRLInstance.GetXbrlResources();
            }
            else
            {
                result = "";
            }

            return result;
        }

        public string GetXBRLNamespace()
        {
            TXbrlNameSpaceList nsp;
            string result;
            if (XBRLInstance != null)
            {
                // Default namespaces are added to the instance before the attributes are
                // generated, so the output always includes them.
                XBRLInstance.AddDefaultNamespaces();
                nsp = XBRLInstance.NameSpaceList;
                result = nsp.GetNSHtmlAttributes();
            }
            else
            {
                result = Borland.Vcl.Units.SysUtils.EmptyStr;
            }

            return result;
        }

        public string GetXBRLDocumentTitle()
        {
            string result;
            if (XBRLInstance != null)
            {
                result = XBRLInstance.iXbrlMetadata.DocumentTitle;
            }
            else
            {
                result = "";
            }

            return result;
        }

        /// <summary>
        /// Name and Content are filled by the metadata for Index. Callers can keep raising Index
        /// until the result is false.
        /// </summary>
        public bool GetXBRLMetaData(int Index, ref string Name, ref string Content)
        {
            bool result;
            if (XBRLInstance != null)
            {
                result = XBRLInstance.iXbrlMetadata.GetMetaData(Index, ref Name, ref Content);
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Returns the scope id produced by the instance, or an empty string if no instance is
        /// attached or the indirect field value is empty.
        /// </summary>
        public string AddXbrlTupleScope(string XbrlTupleDefStr)
        {
            TXbrlTupleValueDefinitionList td;
            string result = "";
            if (XBRLInstance != null)
            {
                td = TXbrlUtils.GetTupleValueDefinitionListFromStr(XbrlTupleDefStr);
                // For an indirect list, the first parse is freed and replaced by a parse of the
                // provider's field value. An empty field value yields null, so no scope is added.
                if ((td.ListType == TXbrlListType.tFields) && (td.FieldReference != null))
                {
                    string tdStr = DataProvider.ValueAsString(td.FieldReference);
                    td.Free();
                    if (!string.IsNullOrEmpty(tdStr))
                    {
                        td = TXbrlUtils.GetTupleValueDefinitionListFromStr(tdStr);
                    }
                    else
                    {
                        td = null;
                    }
                }

                if (td != null)
                {
                    result = XBRLInstance.AddTupleScope(td);
                }
            }

            return result;
        }

        /// <summary>
        /// An empty id is ignored, so callers can pass the empty result of a failed
        /// AddXbrlTupleScope straight back in.
        /// </summary>
        public void RemoveXbrlTupleScope(string TupleScopeId)
        {
            if (XBRLInstance != null && !string.IsNullOrEmpty(TupleScopeId))
            {
                XBRLInstance.RemoveTupleScope(TupleScopeId);
            }
        }

        public string GetXbrlTupleScopeInfo(string TupleScopeId)
        {
            string result;
            if (XBRLInstance != null && !string.IsNullOrEmpty(TupleScopeId))
            {
                result = XBRLInstance.GetXbrlTupleScopeInfo(TupleScopeId);
            }
            else
            {
                result = "";
            }

            return result;
        }

        public void UpdateXbrlPreliminaryValue(string UniqueId, string Value)
        {
            if (XBRLInstance != null)
            {
                XBRLInstance.UpdateXbrlPreliminaryValue(UniqueId, Value);
            }
        }

        /// <summary>
        /// Like GetXBRLInfoStr, but the string stored is UniqueId, and the value goes to the
        /// instance's preliminary values. UpdateXbrlPreliminaryValue can later fill it in under
        /// that id.
        /// </summary>
        public string GetXBRLPreliminaryInfoStr(string XbrlTag, string UniqueId, ref bool isContinuedField)
        {
            TXbrlValueDefinition ValueDef;
            TXbrlInstanceValue Value;
            string result = "";
            isContinuedField = false;
            if (!string.IsNullOrEmpty(UniqueId))
            {
                ValueDef = GetXBRLInfo(XbrlTag);
                if (ValueDef != null)
                {
                    isContinuedField = ValueDef.JoinDuplicates;
                    Value = ValueDef.CreateStringInstance(UniqueId, XBRLInstance);
                    Value.CreateContext(XBRLInstance, XBRLInstance.ContextList);
                    if (!string.IsNullOrEmpty(Value.ContextRef))
                    {
                        XBRLInstance.AddPreliminaryValue(Value);
                        result = XBRLInstance.GetXBRLAttributeForInstanceValueAsString(Value, 0);
                    }

                    ValueDef.Free();
                }
            }

            return result;
        }

        /// <summary>
        /// Each hidden field pairs a field definition with a value definition. When the field
        /// resolves, a string value is created and stored as hidden metadata on the instance.
        /// </summary>
        public void EvaluateAndAddHiddenFields(string HiddenFieldsStr)
        {
            int i;
            int ic;
            TXbrlValueDefinition FieldDef;
            TXbrlValueDefinition ValueDef;
            string HiddenTag;
            TXbrlInstanceValue InstanceVal;
            if ((XBRLInstance != null) && !string.IsNullOrEmpty(HiddenFieldsStr))
            {
                TXbrlEnumValueDefinitionList HiddenFields = TXbrlUtils.GetEnumValueDefinitionListFromStr(HiddenFieldsStr);
                try
                {
                    ic = HiddenFields.Count - 1;
                    i = 0;
                    if (ic >= i)
                    {
                        ic++;
                        do
                        {
                            // Both calls write HiddenTag, so after the second call it holds the
                            // value-side field text, if any. The first call's text is lost.
                            FieldDef = GetXbrlValueDefinition(HiddenFields.get_Items(i).FieldDefinitions, out HiddenTag);
                            ValueDef = GetXbrlValueDefinition(HiddenFields.get_Items(i).ValueDefinitions, out HiddenTag);
                            if (FieldDef != null)
                            {
                                if (ValueDef != null)
                                {
                                    // A resolved value definition takes priority: its export
                                    // element reference name replaces the text from the second
                                    // call.
                                    HiddenTag = ValueDef.ExportElementSetting.RefName;
                                }

                                // When both sides resolve to nothing usable, HiddenTag is empty
                                // and the field is skipped, but the definitions are still freed
                                // below.
                                if (!string.IsNullOrEmpty(HiddenTag))
                                {
                                    InstanceVal = FieldDef.CreateStringInstance(HiddenTag, XBRLInstance);
                                    XBRLInstance.iXbrlMetadata.AddHiddenValue(InstanceVal, XBRLInstance);
                                }
                            }

                            // Both results are freed; a nil one is skipped, as Delphi's Free skips nil.
                            FieldDef?.Free();
                            ValueDef?.Free();
                            i++;
                        }
                        while (i != ic);
                    }
                }
                finally
                {
                    HiddenFields.Free();
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        public int Id
        {
            get
            {
                var result = FId;
                return result;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public TDocumentGeneratorModelManager ModelManager
        {
            get
            {
                var result = FModelManager;
                return result;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public IDataProvider DataProvider
        {
            get
            {
                var result = FDataProvider;
                return result;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public TXbrlInstance XBRLInstance
        {
            get
            {
                var result = FXBRLInstance;
                return result;
            }
        }
    }
}
