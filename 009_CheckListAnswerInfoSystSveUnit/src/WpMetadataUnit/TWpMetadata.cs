namespace WpMetadataUnit
{
    /// <summary>
    /// What a word-processor template archive says of itself: its name, its kind of templates (TemplateType, as the
    /// templates' attribute names it), the program version it was made with, and its files (the documents it makes).
    /// </summary>
    [Borland.Delphi.TUnitName("WpMetadataUnit")]
    public class TWpMetadata
    {
        readonly WpFileUnit.TWpFileList FFileList = new WpFileUnit.TWpFileList();

        public string Name { get; set; } = "";

        public string TemplateType { get; set; } = "";

        public Core.BuildVersion Version;

        public WpFileUnit.TWpFileList FileList
        {
            get { return FFileList; }
        }

        public void Free()
        {
            FFileList.Free();
        }
    }
}
