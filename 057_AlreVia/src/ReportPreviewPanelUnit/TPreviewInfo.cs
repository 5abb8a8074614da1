using Borland.Delphi;

namespace ReportPreviewPanelUnit
{
    /// <summary>What the preview offers besides the pages: the export methods and the handler of the export button.</summary>
    [TUnitName("ReportPreviewPanelUnit")]
    public class TPreviewInfo
    {
        public string ExportMethods = "";
        public TPreviewExportEvent OnPreviewExportEvent;
    }
}
