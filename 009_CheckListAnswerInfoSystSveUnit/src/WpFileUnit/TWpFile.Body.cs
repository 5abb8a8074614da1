namespace WpFileUnit
{
    /// <summary>
    /// A word-processor file of a template archive: the file in the archive, the template it is made from, its
    /// caption and language, its template guid (the document id the templates carry), where it goes in the tree,
    /// whether it becomes a plain word-processor document, and who changed it when.
    /// </summary>
    public partial class TWpFile
    {
        public partial class fe
        {
            public static fe brt;
        }

        public TWpFile(string FileName, string TemplateName, string Caption, string Language, string LanguageText, string Guid,
            string Category, string TreeTag, bool MakePureWp, string ChangedByApp, string ChangesOnDate, string ChangesOnTime,
            int OldStreamPosition = -1)
        {
            this.FileName = FileName ?? "";
            this.TemplateName = TemplateName ?? "";
            this.Caption = Caption ?? "";
            this.Language = Language ?? "";
            this.LanguageText = LanguageText ?? "";
            this.Guid = Guid ?? "";
            this.Category = Category ?? "";
            this.TreeTag = TreeTag ?? "";
            this.MakePureWp = MakePureWp;
            this.ChangedByApp = ChangedByApp ?? "";
            this.ChangesOnDate = ChangesOnDate ?? "";
            this.ChangesOnTime = ChangesOnTime ?? "";
            this.OldStreamPosition = OldStreamPosition;
        }

        public string FileName { get; set; }
        public string TemplateName { get; set; }
        public string Caption { get; set; }
        public string Language { get; set; }
        public string LanguageText { get; set; }
        public string Guid { get; set; }
        public string Category { get; set; }
        public string TreeTag { get; set; }
        public bool MakePureWp { get; set; }
        public string ChangedByApp { get; set; }
        public string ChangesOnDate { get; set; }
        public string ChangesOnTime { get; set; }

        /// <summary>Where the file's data began in an archive of the earlier format; -1 when it has none.</summary>
        public int OldStreamPosition { get; set; }

        /// <summary>A new file entry with the same values (the caller owns it).</summary>
        public TWpFile Duplicate()
        {
            return new TWpFile(FileName, TemplateName, Caption, Language, LanguageText, Guid, Category, TreeTag, MakePureWp,
                ChangedByApp, ChangesOnDate, ChangesOnTime, OldStreamPosition);
        }

        public void Free()
        {
        }
    }
}
