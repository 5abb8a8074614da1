using Borland.Delphi;

namespace ReportGeneratorManagerUnit
{
    /// <summary>One of the manager's renderers (the preview, the exports): callers find the one they need by its class.</summary>
    [TUnitName("ReportGeneratorManagerUnit")]
    public interface IReportRenderer
    {
        object GetAsObject();
    }
}
