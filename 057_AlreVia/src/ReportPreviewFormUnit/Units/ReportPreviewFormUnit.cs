namespace ReportPreviewFormUnit.Units
{
    /// <summary>The unit class of ReportPreviewFormUnit (units run it before they are used).</summary>
    public sealed class ReportPreviewFormUnit
    {
    }
}
