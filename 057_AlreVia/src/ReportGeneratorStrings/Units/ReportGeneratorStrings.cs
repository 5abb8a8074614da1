namespace ReportGeneratorStrings.Units
{
    /// <summary>The report generator's resource strings; their texts are not in the tree (a string reads as its key).</summary>
    public static class ReportGeneratorStrings
    {
    }
}
