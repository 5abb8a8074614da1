using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security;
using System.Text;
using System.Xml;
using Borland.Delphi;
using XbrlContextSegmentUnit;
using XbrlContextUnit;
using XbrlExportElementSettingUnit;
using XbrlExportSettingsUnit;
using XbrlInstanceValueUnit;
using XbrlNameSpaceUnit;
using XbrlPackageTypes;
using XbrlProjectUnit;
using XbrlTupleValueDefinitionUnit;
using XbrlUnitUnit;

namespace XbrlInstanceUnit
{
    /// <summary>
    /// An XBRL instance: the facts of a company's report in the taxonomies it reports in (by their unique ids in the
    /// program's project), with their contexts (the company's identifier and the periods of its financial years) and units.
    /// A document compiled with an instance tags its values as inline XBRL (the attributes the instance gives for each
    /// fact, its hidden facts, references and resources); Export writes the instance document.
    /// </summary>
    [TUnitName("XbrlInstanceUnit")]
    public partial class TXbrlInstance : IDisposable
    {
        /// <summary>The scheme of a Swedish company's organisation number in a context's identifier.</summary>
        public const string cIdentifierScheme = "http://www.bolagsverket.se";

        internal static readonly string[] cNumFormatArr = { "", "numcomma", "numcommadot", "numdash", "numdotcomma", "numspacecomma", "numspacedot" };
        internal static readonly string[] cDateFormatArr = { "", "", "datedoteu", "datedotus", "datelonguk", "datelongus", "dateshortuk", "dateshortus", "dateslasheu", "dateslashus" };

        internal readonly Dictionary<int, TXbrlExportSettings> FExportSettings = new Dictionary<int, TXbrlExportSettings>();
        internal readonly int[] FTaxonomyUniqueIds;
        internal readonly List<string> FSchemaRefs = new List<string>();
        internal readonly List<KeyValuePair<string, string>> FTaxonomyNameSpaces = new List<KeyValuePair<string, string>>();
        internal readonly TXBRLNumFormat FNumFormat;
        internal readonly TXBRLDateFormat FDateFormat;
        internal readonly string FIdentifier;
        internal readonly TXbrlContextList FContextList;
        internal readonly TXbrlContextSegmentList FContextSegments = new TXbrlContextSegmentList();
        internal readonly TXbrlUnitList FUnits = new TXbrlUnitList();
        internal readonly TXbrlNameSpaceList FNameSpaceList = new TXbrlNameSpaceList();
        internal readonly TXbrlInstanceValueList FValues = new TXbrlInstanceValueList();
        internal readonly Dictionary<string, TXbrlInstanceValue> FPreliminaryValues = new Dictionary<string, TXbrlInstanceValue>();
        internal readonly TiXbrlMetadata FiXbrlMetadata = new TiXbrlMetadata();
        internal readonly List<TTupleScope> FTupleScopes = new List<TTupleScope>();
        internal int FTupleCount;
        internal int FScopeCount;
        protected internal bool Disposed_;

        /// <summary>A tuple scope: the tuples a section of the document is reported in, each with its id in the instance.</summary>
        internal class TTupleScope
        {
            internal string Id;
            internal TXbrlTupleValueDefinitionList TupleDefs;
            internal readonly List<KeyValuePair<TXbrlTupleValueDefinition, string>> Tuples = new List<KeyValuePair<TXbrlTupleValueDefinition, string>>();
        }

        /// <summary>
        /// aPeriodDates: the first and last day of each financial year (TXbrlPeriod's rows; a row left 0 has no contexts);
        /// aIdentifier the company's organisation number.
        /// </summary>
        public TXbrlInstance(int[] aTaxonomyUniqueIds, TXbrlProject aXbrlProject, TDateTime[][] aPeriodDates, TXBRLNumFormat aNumFormat, TXBRLDateFormat aDateFormat, string aIdentifier)
        {
            FTaxonomyUniqueIds = aTaxonomyUniqueIds;
            FNumFormat = aNumFormat;
            FDateFormat = aDateFormat;
            FIdentifier = aIdentifier ?? "";
            FContextList = new TXbrlContextList(aPeriodDates);
            foreach (int Id in aTaxonomyUniqueIds)
            {
                TXbrlProject.TProjectTaxonomy Taxonomy = aXbrlProject.GetTaxonomy(Id);
                if (Taxonomy == null)
                    continue;
                FExportSettings[Id] = Taxonomy.ExportSettings;
                if (Taxonomy.SchemaRef != "")
                    FSchemaRefs.Add(Taxonomy.SchemaRef);
                FTaxonomyNameSpaces.AddRange(Taxonomy.NameSpaces);
            }
        }

        /// <summary>The export settings of the taxonomy (null when the instance does not report in it).</summary>
        public TXbrlExportSettings this[int aTaxonomyUniqueId]
        {
            get
            {
                TXbrlExportSettings Result;
                FExportSettings.TryGetValue(aTaxonomyUniqueId, out Result);
                return Result;
            }
        }

        public TXbrlExportSettings get_ExportSettings(int aTaxonomyUniqueId)
        {
            return this[aTaxonomyUniqueId];
        }

        public int[] TaxonomyUniqueIds
        {
            get { return FTaxonomyUniqueIds; }
        }

        public TXbrlContextList ContextList
        {
            get { return FContextList; }
        }

        /// <summary>The segment every context's company carries (as a parent company's general segment).</summary>
        public TXbrlContextSegmentList ContextSegments
        {
            get { return FContextSegments; }
        }

        public TXbrlUnitList Units
        {
            get { return FUnits; }
        }

        public TXbrlNameSpaceList NameSpaceList
        {
            get { return FNameSpaceList; }
        }

        public TiXbrlMetadata iXbrlMetadata
        {
            get { return FiXbrlMetadata; }
        }

        public TXbrlInstanceValueList Values
        {
            get { return FValues; }
        }

        public void AddNameSpace(string aPrefix, string aUri)
        {
            FNameSpaceList.Add(aPrefix, aUri);
        }

        /// <summary>The namespaces of inline XBRL and of the instance's taxonomies.</summary>
        public void AddDefaultNamespaces()
        {
            AddNameSpace("ix", "http://www.xbrl.org/2013/inlineXBRL");
            AddNameSpace("ixt", "http://www.xbrl.org/inlineXBRL/transformation/2010-04-20");
            AddNameSpace("xbrli", "http://www.xbrl.org/2003/instance");
            AddNameSpace("link", "http://www.xbrl.org/2003/linkbase");
            AddNameSpace("xlink", "http://www.w3.org/1999/xlink");
            AddNameSpace("iso4217", "http://www.xbrl.org/2003/iso4217");
            foreach (KeyValuePair<string, string> NameSpace in FTaxonomyNameSpaces)
                AddNameSpace(NameSpace.Key, NameSpace.Value);
        }

        /// <summary>Adds the fact (the instance owns it).</summary>
        public void AddValue(TXbrlInstanceValue aValue)
        {
            FValues.Add(aValue);
        }

        /// <summary>Adds a fact whose value is not known yet: its value is the id UpdateXbrlPreliminaryValue gives it by.</summary>
        public void AddPreliminaryValue(TXbrlInstanceValue aValue)
        {
            AddValue(aValue);
            FPreliminaryValues[aValue.Value] = aValue;
        }

        public void UpdateXbrlPreliminaryValue(string aUniqueId, string aValue)
        {
            TXbrlInstanceValue Value;
            if (FPreliminaryValues.TryGetValue(aUniqueId, out Value))
            {
                Value.Value = aValue;
                FPreliminaryValues.Remove(aUniqueId);
            }
        }

        /// <summary>The name an element's fact carries in the document: its reference name; empty without an element.</summary>
        public string GetXBRLTagName(TXbrlExportElementSetting aElementSetting)
        {
            return aElementSetting == null ? "" : aElementSetting.RefName;
        }

        /// <summary>
        /// The inline XBRL of a fact as the report compiler writes it: its tag (ix:nonFraction for a number, ix:nonNumeric
        /// else) and attributes, "key=value" pairs separated by commas, values quoted. A number shown in 10^aScale gets its
        /// scale, its decimals (less the scale), its format and, below zero, sign="-".
        /// </summary>
        public string GetXBRLAttributeForInstanceValueAsString(TXbrlInstanceValue aValue, int aScale)
        {
            List<string> Result = new List<string>();
            Result.Add("xbrltag=" + (aValue.IsNumeric ? "ix:nonFraction" : "ix:nonNumeric"));
            Result.Add("name=\"" + aValue.ExportElementSetting.RefName + "\"");
            Result.Add("contextRef=\"" + aValue.ContextRef + "\"");
            if (aValue.IsNumeric)
            {
                aValue.Scale = aScale;
                Result.Add("unitRef=\"" + aValue.UnitRef + "\"");
                Result.Add("decimals=\"" + ((int)aValue.Decimals - aScale).ToString(CultureInfo.InvariantCulture) + "\"");
                Result.Add("scale=\"" + aScale.ToString(CultureInfo.InvariantCulture) + "\"");
                TXBRLNumFormat Format = aValue.XBRLNumFormat == TXBRLNumFormat.xnfDefault ? FNumFormat : aValue.XBRLNumFormat;
                if (cNumFormatArr[(int)Format] != "")
                    Result.Add("format=\"ixt:" + cNumFormatArr[(int)Format] + "\"");
                if (aValue.AsFloat < 0)
                    Result.Add("sign=\"-\"");
            }
            else if (aValue.ValueType == iXbrlDataUnit.TXbrlValueType.xvtDate)
            {
                TXBRLDateFormat Format = aValue.XBRLDateFormat == TXBRLDateFormat.xdfDefault ? FDateFormat : aValue.XBRLDateFormat;
                if (cDateFormatArr[(int)Format] != "")
                    Result.Add("format=\"ixt:" + cDateFormatArr[(int)Format] + "\"");
            }
            if (aValue.TupleRef != "")
                Result.Add("tupleRef=\"" + aValue.TupleRef + "\"");
            return string.Join(",", Result.ToArray());
        }

        /// <summary>
        /// The hidden facts (TiXbrlMetadata.AddHiddenValue) as the report compiler reads them: a "hidden" element with a "field"
        /// child for each, its attributes in "attr" ("num" for a number) and its value as text; empty without hidden facts.
        /// </summary>
        public string GetXbrlHiddenFields()
        {
            if (FiXbrlMetadata.FHiddenValues.Count == 0)
                return "";
            StringBuilder Result = new StringBuilder("<hidden>");
            for (int I = 0; I < FiXbrlMetadata.FHiddenValues.Count; I++)
            {
                TXbrlInstanceValue Value = (TXbrlInstanceValue)FiXbrlMetadata.FHiddenValues.get_Items(I);
                if (Value.ContextRef == "")
                    continue;
                Result.Append("<field attr=\"" + SecurityElement.Escape(GetXBRLAttributeForInstanceValueAsString(Value, 0)) + "\"" + (Value.IsNumeric ? " num=\"\"" : "") + ">");
                Result.Append(SecurityElement.Escape(Value.Value) + "</field>");
            }
            return Result.Append("</hidden>").ToString();
        }

        static string SchemaRefXml(string aSchemaRef)
        {
            return "<link:schemaRef xlink:type=\"simple\" xlink:href=\"" + SecurityElement.Escape(aSchemaRef) + "\"/>";
        }

        /// <summary>The schema references of the instance's taxonomies, one row each, rows separated by ';'.</summary>
        public string GetXbrlReferences()
        {
            return string.Join(";", FSchemaRefs.ConvertAll(SchemaRefXml).ToArray());
        }

        /// <summary>The contexts and units the facts use, one row each.</summary>
        List<string> ResourceRows()
        {
            List<string> Result = new List<string>();
            string Segment = FContextSegments.GetSegmentNodes();
            for (int I = 0; I < FContextList.Count; I++)
                Result.Add(FContextList.get_Items(I).GetAsXml(cIdentifierScheme, FIdentifier, Segment));
            for (int I = 0; I < FUnits.Count; I++)
                Result.Add(FUnits.get_Items(I).GetAsXml());
            return Result;
        }

        /// <summary>The contexts and units the facts use, one row each, rows separated by ';'.</summary>
        public string GetXbrlResources()
        {
            return string.Join(";", ResourceRows().ToArray());
        }

        /// <summary>
        /// Opens a scope of the tuples the list holds for the instance's taxonomies (the instance keeps the list): each gets
        /// an id of its own; facts of a tuple id made while the scope is open are reported in the tuple. Returns the scope's
        /// id; empty when the list has no tuple for the instance.
        /// </summary>
        public string AddTupleScope(TXbrlTupleValueDefinitionList aTupleDefs)
        {
            TTupleScope Scope = new TTupleScope();
            Scope.TupleDefs = aTupleDefs;
            for (int I = 0; I < aTupleDefs.Count; I++)
            {
                TXbrlTupleValueDefinition TupleDef = aTupleDefs[I];
                if (Array.IndexOf(FTaxonomyUniqueIds, TupleDef.TaxonomyUniqueId) < 0)
                    continue;
                TupleDef.ResolveExportElementSetting(this[TupleDef.TaxonomyUniqueId]);
                if (TupleDef.ExportElementSetting == null)
                    continue;
                FTupleCount++;
                TupleDef.InstanceTupleId = "tuple" + FTupleCount.ToString(CultureInfo.InvariantCulture);
                Scope.Tuples.Add(new KeyValuePair<TXbrlTupleValueDefinition, string>(TupleDef, TupleDef.InstanceTupleId));
            }
            if (Scope.Tuples.Count == 0)
            {
                aTupleDefs.Free();
                return "";
            }
            FScopeCount++;
            Scope.Id = "scope" + FScopeCount.ToString(CultureInfo.InvariantCulture);
            FTupleScopes.Add(Scope);
            return Scope.Id;
        }

        public void RemoveTupleScope(string aScopeId)
        {
            TTupleScope Scope = FTupleScopes.Find(S => S.Id == aScopeId);
            if (Scope != null)
            {
                FTupleScopes.Remove(Scope);
                Scope.TupleDefs.Free();
            }
        }

        /// <summary>The scope's tuples as the report compiler writes them: "xbrltag=name,tupleId=id" each, separated by ';'.</summary>
        public string GetXbrlTupleScopeInfo(string aScopeId)
        {
            TTupleScope Scope = FTupleScopes.Find(S => S.Id == aScopeId);
            List<string> Result = new List<string>();
            if (Scope != null)
                foreach (KeyValuePair<TXbrlTupleValueDefinition, string> Tuple in Scope.Tuples)
                    Result.Add("xbrltag=" + Tuple.Key.ExportElementSetting.RefName + ",tupleId=" + Tuple.Value);
            return string.Join(";", Result.ToArray());
        }

        /// <summary>Puts a fact of a tuple id in the open scope's tuple of that id (the latest scope that has one).</summary>
        internal void SetTupleRef(TXbrlInstanceValue aValue)
        {
            if (aValue.TupleId == "")
                return;
            for (int I = FTupleScopes.Count - 1; I >= 0; I--)
                foreach (KeyValuePair<TXbrlTupleValueDefinition, string> Tuple in FTupleScopes[I].Tuples)
                    if (Tuple.Key.TaxonomyUniqueId == aValue.TaxonomyUniqueId && string.Compare(Tuple.Key.TupleId, aValue.TupleId, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        aValue.TupleRef = Tuple.Value;
                        FTupleElements[Tuple.Value] = Tuple.Key.ExportElementSetting;
                        return;
                    }
        }

        internal readonly Dictionary<string, TXbrlExportElementSetting> FTupleElements = new Dictionary<string, TXbrlExportElementSetting>();

        /// <summary>
        /// Writes the instance document: its schema references, the contexts and units and the facts (the facts of a tuple
        /// inside its tuple's element), duplicates handled as aHandleDuplicates says. aSchemaRef, when given, is named instead
        /// of the taxonomies' own entry points.
        /// </summary>
        public void Export(string aFileName, string aSchemaRef, TXbrlHandleDuplicates aHandleDuplicates)
        {
            FValues.CheckDuplicates(aHandleDuplicates);
            AddDefaultNamespaces();
            StringBuilder Xml = new StringBuilder("<xbrli:xbrl " + FNameSpaceList.GetNSHtmlAttributes() + ">");
            foreach (string SchemaRef in string.IsNullOrEmpty(aSchemaRef) ? FSchemaRefs : new List<string> { aSchemaRef })
                Xml.Append(SchemaRefXml(SchemaRef));
            Xml.Append(string.Concat(ResourceRows().ToArray()));
            List<string> TuplesWritten = new List<string>();
            for (int I = 0; I < FValues.Count; I++)
            {
                TXbrlInstanceValue Value = FValues.get_Items(I);
                if (Value.ContextRef == "")
                    continue;
                if (Value.TupleRef == "")
                    Xml.Append(GetFactAsXml(Value));
                else if (!TuplesWritten.Contains(Value.TupleRef))
                {
                    TuplesWritten.Add(Value.TupleRef);
                    string Name = FTupleElements[Value.TupleRef].RefName;
                    Xml.Append("<" + Name + ">");
                    for (int J = I; J < FValues.Count; J++)
                        if (FValues.get_Items(J).TupleRef == Value.TupleRef && FValues.get_Items(J).ContextRef != "")
                            Xml.Append(GetFactAsXml(FValues.get_Items(J)));
                    Xml.Append("</" + Name + ">");
                }
            }
            Xml.Append("</xbrli:xbrl>");
            XmlDocument Doc = new XmlDocument();
            Doc.LoadXml(Xml.ToString());
            Doc.InsertBefore(Doc.CreateXmlDeclaration("1.0", "UTF-8", null), Doc.DocumentElement);
            Doc.Save(aFileName);
        }

        internal static string GetFactAsXml(TXbrlInstanceValue aValue)
        {
            string Name = aValue.ExportElementSetting.RefName;
            string Attributes = " contextRef=\"" + aValue.ContextRef + "\"";
            if (aValue.IsNumeric)
                Attributes += " unitRef=\"" + aValue.UnitRef + "\" decimals=\"" + ((int)aValue.Decimals - aValue.Scale).ToString(CultureInfo.InvariantCulture) + "\"";
            return "<" + Name + Attributes + ">" + SecurityElement.Escape(aValue.Value) + "</" + Name + ">";
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FValues.Free();
                FiXbrlMetadata.Free();
                foreach (TTupleScope Scope in FTupleScopes)
                    Scope.TupleDefs.Free();
                Disposed_ = true;
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }
}
