using Borland.Delphi;

namespace ReportGeneratorExportUnit
{
    /// <summary>The export of a report generator's reports (to a spreadsheet, a text file ...).</summary>
    [TUnitName("ReportGeneratorExportUnit")]
    public class TExportMethod
    {
        /// <summary>The first report of the container that is a report of the report generator (the container itself when it is one); nil when none is.</summary>
        public static AlreVia.TCyveviaReport FindFirstCyveviaReport(ReportTypesUnit.IRendableReportContainer ReportContainer)
        {
            return ReportContainer as AlreVia.TCyveviaReport;
        }
    }
}
