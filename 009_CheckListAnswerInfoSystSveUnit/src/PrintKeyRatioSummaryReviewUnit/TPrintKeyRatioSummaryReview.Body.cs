using AuditPrint;
using BaseAppStorageUnit;
using MvNavigationTreeUnit;

namespace PrintKeyRatioSummaryReviewUnit
{
    /// <summary>
    /// The printout of the key ratio summary review: the table of the key ratios over the four financial years, the form's
    /// annotation, its attachments and (as the user's setting asks) a chart of each key ratio, two to a row. Its class
    /// reference prints it.
    /// </summary>
    public partial class TPrintKeyRatioSummaryReview
    {
        /// <summary>The printout's class reference.</summary>
        public static tb bvb;

        /// <summary>What the body's parts share: the printout printed into.</summary>
        internal struct bp
        {
            public TAuditMvPrintout Report;
        }

        public TPrintKeyRatioSummaryReview(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }

        /// <summary>The number of financial years a chart shows: the file's, at most the table's four.</summary>
        internal static int azc(ref bp Frame)
        {
            return System.Math.Min(CompDataUnit.TCompData.GetFinancialYearCount(Frame.Report.AppStorageUnit), 4);
        }
    }
}
