using System.Globalization;
using System.Xml;
using Borland.Delphi;
using Cyvevia.Engines.Delf.Base;
using Cyvevia.Engines.ReportCompiler;
using DelfAddressUnit;
using DelfAttributesUnit;
using DelfModelManagerUnit;
using DelfTypesUnit;

namespace ReportCompilerReferenceUnit
{
    /// <summary>
    /// What the report compiler asks of a DC address while it writes a document (its IDcDataAPI): the values of the
    /// document's Delf forms (the form model manager of the storage unit of the compilation reference registered under
    /// the document's data id). The address carries the attributes of a form field address (TDcCyveviaAddress): form
    /// id, instance, field number (node "f" + field, found on any page unless "page" names one), its attribute
    /// ("field-attribute", else "value") and the endless row ("row", counted from 0; -1: none). An address that names
    /// no value of the document holds nothing.
    /// </summary>
    [TUnitName("ReportCompilerReferenceUnit")]
    public class TReportCompilerDcDataApi : IDcDataAPI
    {
        static TDelfModelManager Forms(long wpDataId)
        {
            TReportCompilerReference Reference = TReportCompilerXbrlDataApi.Find(wpDataId);
            if (Reference == null || Reference.ModelManager == null || Reference.ModelManager.StorageUnit == null)
                return null;
            return Reference.ModelManager.StorageUnit.FindModelManager(typeof(TDelfModelManager)) as TDelfModelManager;
        }

        static int Number(XmlElement element, string name, int defaultValue)
        {
            int Result;
            return int.TryParse(element.GetAttribute(name), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out Result) ? Result : defaultValue;
        }

        /// <summary>The engine address of the field's attribute; nil when the document has no such form, instance or field.</summary>
        static IDelfAddress FieldAddress(long wpDataId, string address)
        {
            TDelfModelManager Manager = Forms(wpDataId);
            if (Manager == null)
                return null;
            XmlDocument Doc = new XmlDocument();
            Doc.LoadXml(address);
            XmlElement E = Doc.DocumentElement;
            int Field = Number(E, "field", -1);
            int Page = Number(E, "page", -1);
            string Attribute = E.GetAttribute("field-attribute");
            if (Field < 0)
                return null;
            return TDelfAddressFactory.New(Manager.PackageId, Manager.RootId, E.GetAttribute("form"), Number(E, "instance", 0), Page >= 1 ? BArg.pagePrefix + Page : "", "", "",
                Number(E, "row", -1), BArg.fieldPrefix + Field, Attribute.Length > 0 ? Attribute : "value", false);
        }

        static bool HasValue(IDelfAddress address)
        {
            return address != null && TDelfAttributes.HasAttribute(address) && !TDelfAttributes.IsNothing(address);
        }

        public int valueTypeDC(long wpDataId, string address)
        {
            IDelfAddress A = FieldAddress(wpDataId, address);
            switch (A == null ? TDelfAttributeKind.akUnknown : TDelfAttributes.GetKind(A))
            {
                case TDelfAttributeKind.akInteger:
                case TDelfAttributeKind.akFloat:
                    return CompilerFieldType.NUMBER;
                case TDelfAttributeKind.akString:
                case TDelfAttributeKind.akSsn:
                    return CompilerFieldType.STRING;
                case TDelfAttributeKind.akDate:
                    return CompilerFieldType.DATE;
                case TDelfAttributeKind.akBoolean:
                    return CompilerFieldType.BOOLEAN;
                default:
                    return CompilerFieldType.UNDEFINED;
            }
        }

        public bool valueAsBooleanDC(long wpDataId, string address)
        {
            IDelfAddress A = FieldAddress(wpDataId, address);
            return HasValue(A) && TDelfAttributes.GetIntAttribute(A) != 0;
        }

        public double valueAsNumberDC(long wpDataId, string address, out bool isEmptyValue)
        {
            IDelfAddress A = FieldAddress(wpDataId, address);
            isEmptyValue = !HasValue(A);
            return isEmptyValue ? 0 : TDelfAttributes.GetFloatAttribute(A);
        }

        public string valueAsStringDC(long wpDataId, string address)
        {
            IDelfAddress A = FieldAddress(wpDataId, address);
            return HasValue(A) ? TDelfAttributes.GetAllTypesAttribute(A, true) : "";
        }

        /// <summary>The date as the engine keeps it ("yyyy-mm-dd"); empty where there is none.</summary>
        public string valueAsDateTimeDC(long wpDataId, string address)
        {
            IDelfAddress A = FieldAddress(wpDataId, address);
            return HasValue(A) ? TDelfAttributes.GetAllTypesAttribute(A, true) : "";
        }

        /// <summary>The instance numbers of the form (its id) in the document, lowest first.</summary>
        public int[] getFormInstancesDC(long wpDataId, string form)
        {
            TDelfModelManager Manager = Forms(wpDataId);
            if (Manager == null)
                return new int[0];
            TDelfInstanceList List = new TDelfInstanceList();
            DelfFormsUnit.TDelfForms.ListOfFormInstance(Manager.PackageId, Manager.RootId, form, List);
            int[] Result = new int[List.Count];
            for (int I = 0; I < List.Count; I++)
                Result[I] = List.get_Instance(I);
            return Result;
        }

        /// <summary>The rows of the endless section the field stands in (its "RowCount"); 0 outside one or without rows.</summary>
        public int getNumberOfEndlessRowsDC(long wpDataId, string address)
        {
            IDelfAddress A = FieldAddress(wpDataId, address);
            Form F = A == null ? null : TDelfAddressFactory.GetForm(A.BinPath);
            if (F == null)
                return 0;
            int Endless = F.node[A.BinPath.Attribute].parent;
            while (Endless >= 0 && F.node[Endless].tag != Group.TagEndless)
                Endless = F.node[Endless].parent;
            foreach (Section Node in F.node)
                if (Endless >= 0 && Node.parent == Endless && Node.name == Form.RowCountName)
                {
                    IDelfAddress Count = TDelfAddressFactory.New(new TBinPathObj(A.BinPath.Package, A.BinPath.Root, A.BinPath.Form, Node.nodeNo, A.BinPath.Instance, -1), false);
                    return HasValue(Count) ? TDelfAttributes.GetIntAttribute(Count) : 0;
                }
            return 0;
        }
    }
}
