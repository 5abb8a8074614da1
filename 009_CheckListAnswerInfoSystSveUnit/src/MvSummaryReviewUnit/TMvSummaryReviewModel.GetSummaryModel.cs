namespace MvSummaryReviewUnit
{
    public partial class TMvSummaryReviewModel
    {
        /// <summary>The summary review form the item opens; nil while it has no data or opens another form.</summary>
        public static TMvSummaryReviewModel GetSummaryModel(Meta Self, MvNavigationTreeUnit.TMvFormItemMd ItemMd)
        {
            return ItemMd.GetAuditFormMd() as TMvSummaryReviewModel;
        }
    }
}
