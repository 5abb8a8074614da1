namespace AuditWpTemplateArchiveUnit
{
    /// <summary>
    /// A template archive as the lists of archives show it: its name, its file, whether it is the office's (master) or
    /// one of the program's own (system) archives, the program version it was made with and its template type.
    /// </summary>
    [Borland.Delphi.TUnitName("AuditWpTemplateArchiveUnit")]
    public class TWpTemplateItem
    {
        public TWpTemplateItem(string Name, string FileName, bool MasterFile, bool SystemTemplate, Core.BuildVersion Version, string TemplateType)
        {
            this.Name = Name;
            this.FileName = FileName;
            this.MasterFile = MasterFile;
            this.SystemTemplate = SystemTemplate;
            this.Version = Version;
            this.TemplateType = TemplateType;
        }

        public string Name { get; }
        public string FileName { get; }
        public bool MasterFile { get; }
        public bool SystemTemplate { get; }
        public Core.BuildVersion Version { get; }
        public string TemplateType { get; }

        /// <summary>The order of a list of archives (TSortedObjectList's compare): by name, case ignored.</summary>
        public static int CompareNames(object Item1, object Item2)
        {
            return string.Compare(((TWpTemplateItem)Item1).Name, ((TWpTemplateItem)Item2).Name, System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
