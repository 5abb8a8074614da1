using Borland.Delphi;

namespace ReportTypesUnit
{
    /// <summary>What holds renderable reports; TRendableReport is one (the export methods look reports up through it).</summary>
    [TUnitName("ReportTypesUnit")]
    public interface IRendableReportContainer
    {
    }
}
