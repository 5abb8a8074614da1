using WordProcessorModelUnit;

namespace WordProcessorReportUnit
{
    public partial class TWordProcessorReport
    {
        /// <summary>
        /// The report of one word-processor document, its pages taken from a hidden view when the report is opened
        /// (FPageCount -1: not taken yet). The document needs no data provider.
        /// </summary>
        public TWordProcessorReport(object ReportGeneratorManager, TWordProcessorModel aWordProcessorModel)
            : base(ReportGeneratorManager, null)
        {
            FWordProcessorModel = aWordProcessorModel;
            FPageCount = -1;
        }
    }
}
