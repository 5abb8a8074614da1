using Borland.Delphi;

namespace ReportTypesUnit
{
    /// <summary>A report whose printed values the export methods (Excel, Word) can take; TCyveviaReport is one.</summary>
    [TUnitName("ReportTypesUnit")]
    public interface IExportCyveviaReportData
    {
    }
}
