namespace ReportPreviewPanelUnit.Units
{
    /// <summary>The unit class of ReportPreviewPanelUnit (units run it before they are used).</summary>
    public sealed class ReportPreviewPanelUnit
    {
    }
}
