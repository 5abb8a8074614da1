using Borland.Delphi;

namespace AttachedFileExtenderUnit
{
    /// <summary>A file attached to a form of the navigation tree: its description and path, or an address on the web.</summary>
    [TUnitName("AttachedFileExtenderUnit")]
    public class TAttachedFile
    {
        public string Description;
        public string FilePath;
        internal bool FReference;
        internal bool FLink;

        public TAttachedFile(string FilePath, string Description, bool Reference, bool Link)
        {
            this.FilePath = FilePath;
            this.Description = Description;
            FReference = Reference;
            FLink = Link;
        }

        /// <summary>The file stands outside the archive; the attachment only refers to it.</summary>
        public bool IsExternalFileReference()
        {
            return FReference;
        }

        /// <summary>The attachment is an address (URL), not a file.</summary>
        public bool IsLink
        {
            get { return FLink; }
        }
    }
}
