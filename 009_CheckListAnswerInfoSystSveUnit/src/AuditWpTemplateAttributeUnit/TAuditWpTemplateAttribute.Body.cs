namespace AuditWpTemplateAttributeUnit
{
    /// <summary>
    /// What the audit program keeps with a document generator template: the template archive it came from (name, file,
    /// version), the template type, the template's own id in the archive (TemplateDocIdGuid) and caption, its language
    /// and category, whether the documents made from it are plain word-processor documents (MakePureWp), its unique id.
    /// </summary>
    public partial class TAuditWpTemplateAttribute
    {
        /// <summary>The id the audit template attribute is kept under on a template.</summary>
        public const string AttributeId = "AuditWpTemplateAttributeUnit.TAuditWpTemplateAttribute";

        public string TemplateArchiveName = "";
        public string TemplateArchiveFileName = "";
        public Core.BuildVersion TemplateArchiveVersion;
        public string TemplateType = "";
        public string TemplateDocIdGuid = "";
        public string TemplateDocCaption = "";
        public string LangText = "";
        public string Lang = "";
        public string Category = "";
        public bool MakePureWp;
        public string UniqueGuid = "";

        public string GetAttributeId()
        {
            return AttributeId;
        }

        public void Dispose()
        {
        }

        public partial class fj
        {
            public static fj bry;
        }
    }

    public partial class TAuditWpTemplateAttributeCreator
    {
        public partial class fk
        {
            public static fk brz;
        }
    }
}
