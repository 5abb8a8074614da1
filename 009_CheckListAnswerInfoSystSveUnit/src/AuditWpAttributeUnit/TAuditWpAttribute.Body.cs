using WordProcessorAttributes;

namespace AuditWpAttributeUnit
{
    /// <summary>
    /// What the audit program keeps with a word-processor document: its kind (a work paper, an own report ...), whether it
    /// belongs to a financial year and to which (0 the current one, 1 the one before ...), the template it was made from
    /// (TemplateDocIdGuid), its own unique id, its language and category, its reference and who changed it last, when.
    /// </summary>
    public partial class TAuditWpAttribute
    {
        /// <summary>The id the audit attribute is kept under on a document.</summary>
        public const string AttributeId = "AuditWpAttributeUnit.TAuditWpAttribute";

        public ReTypes.TReWpType ReportType;
        public bool IsConnectedToFinancialYear;
        public int FinancialYearIndex;
        public string TemplateDocIdGuid = "";
        public string User = "";
        public readonly TWordProcessorAttributeDate LastUpdate = new TWordProcessorAttributeDate();
        public string LangText = "";
        public string Lang = "";
        public string Category = "";
        public string UniqueGuid = "";
        public string Reference = "";

        public string GetAttributeId()
        {
            return AttributeId;
        }

        public void Dispose()
        {
        }

        public partial class fh
        {
            public static fh brw;
        }
    }

    public partial class TAuditWpAttributeCreator
    {
        public partial class fi
        {
            public static fi brx;
        }
    }
}
