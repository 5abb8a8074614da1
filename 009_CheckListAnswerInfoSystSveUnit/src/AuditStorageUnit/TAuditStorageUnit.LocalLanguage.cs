namespace AuditStorageUnit
{
    public partial class TAuditStorageUnit
    {
        public const string cLocalLanguage = "SVE";

        /// <summary>
        /// The language of the country the document is kept for ("SVE", "NOR", "DAN"): the Swedish one, the program's
        /// (its start registers the Swedish printouts, ReportsSve).
        /// </summary>
        public string LocalLanguage
        {
            get { return cLocalLanguage; }
        }
    }
}
