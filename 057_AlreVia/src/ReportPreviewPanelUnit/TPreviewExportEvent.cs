using Borland.Delphi;

namespace ReportPreviewPanelUnit
{
    /// <summary>Raised when the preview's export button is pressed: the report shown and the export methods offered.</summary>
    [TUnitName("ReportPreviewPanelUnit")]
    public delegate void TPreviewExportEvent(object Sender, ReportTypesUnit.IRendableReportData Report, string ExportMethods);
}
