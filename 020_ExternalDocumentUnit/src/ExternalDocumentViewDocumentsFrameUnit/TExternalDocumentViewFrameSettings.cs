using Borland.Vcl;

namespace ExternalDocumentViewDocumentsFrameUnit
{
    /// <summary>
    /// How the documents view shows the external documents: how many levels its tree has, which groups it shows, the folder
    /// files are added from, and the group and metadata a new document gets.
    /// </summary>
    [Borland.Delphi.TUnitName("ExternalDocumentViewDocumentsFrameUnit")]
    public class TExternalDocumentViewFrameSettings
    {
        public int LevelsInTree;
        public readonly TStringList VisibleGroups = new TStringList();
        public string DefaultDirectory = "";
        public string GroupNameForNewDocuments = "";
        public IXMLDocument MetaDataForNewDocuments;
    }
}
