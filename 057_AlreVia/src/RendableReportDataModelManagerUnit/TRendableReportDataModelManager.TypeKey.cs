namespace RendableReportDataModelManagerUnit
{
    public partial class TRendableReportDataModelManager
    {
        /// <summary>The key the manager's creator is registered under with the model manager factory.</summary>
        public static readonly string TTypeKey = "RendableReportDataModelManager";
    }
}
