/*
 * Declares the report generator's message strings as static read-only fields: one for a failed PDF
 * export, the rest for layer load and save errors and for the manager's errors opening and closing
 * input and output, with and without a layer.
 */
namespace ReportGeneratorStrings.Units
{
    /// <summary>The report generator's resource strings; their texts are not in the tree (a string reads as its key).</summary>
    public static class ReportGeneratorStrings
    {
        /// <summary>
        /// StartExporting formats this with the settings' file name and reports it through
        /// Settings.ErrMsg when the generator's print job does not start.
        /// </summary>
        public static readonly string ExportPdfFailedStr = "ExportPdfFailedStr";
        public static readonly string LoadLayer_ErrMsg = "LoadLayer_ErrMsg";
        public static readonly string SaveLayer_ErrMsg = "SaveLayer_ErrMsg";
        public static readonly string Manager_OpenInputNoLayer_ErrMsg = "Manager_OpenInputNoLayer_ErrMsg";
        public static readonly string Manager_OpenInput_ErrMsg = "Manager_OpenInput_ErrMsg";
        public static readonly string Manager_OpenOutputNoLayer_ErrMsg = "Manager_OpenOutputNoLayer_ErrMsg";
        public static readonly string Manager_OpenOutput_ErrMsg = "Manager_OpenOutput_ErrMsg";
        public static readonly string Manager_CloseInputNoLayer_ErrMsg = "Manager_CloseInputNoLayer_ErrMsg";
        public static readonly string Manager_CloseInput_ErrMsg = "Manager_CloseInput_ErrMsg";
        public static readonly string Manager_CloseOutputNoLayer_ErrMsg = "Manager_CloseOutputNoLayer_ErrMsg";
        public static readonly string Manager_CloseOutput_ErrMsg = "Manager_CloseOutput_ErrMsg";
    }
}
