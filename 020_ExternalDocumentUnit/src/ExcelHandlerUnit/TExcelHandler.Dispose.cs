namespace ExcelHandlerUnit
{
    public partial class TExcelHandler
    {
        /// <summary>The handler holds nothing to free.</summary>
        public void Dispose()
        {
        }
    }
}
