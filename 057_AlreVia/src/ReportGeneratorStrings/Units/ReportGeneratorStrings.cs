namespace ReportGeneratorStrings.Units
{
    /// <summary>The report generator's resource strings; their texts are not in the tree (a string reads as its key).</summary>
    public static class ReportGeneratorStrings
    {
        public static readonly string ExportPdfFailedStr = "ExportPdfFailedStr";
        public static readonly string LoadLayer_ErrMsg = "LoadLayer_ErrMsg";
        public static readonly string SaveLayer_ErrMsg = "SaveLayer_ErrMsg";
    }
}
