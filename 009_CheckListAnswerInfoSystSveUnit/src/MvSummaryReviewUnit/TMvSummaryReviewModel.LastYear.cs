/*
 * Reads texts of last year's summary review form so they can be shown beside this year's. Each
 * public getter passes a field id and a fixed caption to LastYear. LastYear looks the text up by
 * address in the model manager and wraps it, with the caption, in a TCaptionValueBox; nothing is
 * written back.
 */
using MvModelUnit;
using ReTypes;

namespace MvSummaryReviewUnit
{
    public partial class TMvSummaryReviewModel
    {
        /// <summary>
        /// A text of last year's summary review form ("/root/years[2]/summary-review") under its caption (the text's
        /// name: no view of the form stands in the build); an empty text when last year has no such form or text.
        /// </summary>
        static TCaptionValueBox LastYear(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Id, string Caption)
        {
            // The address joins the year part from MakeYearsStr(2), the form id from
            // Meta.Instance.HardCodedFormId() ("summary-review") and Id. For GetMinutesLastYear it
            // is MakeYearsStr(2) + "/summary-review/minutes". A node at that address that is not a
            // TStrMd also counts as absent.
            TStrMd Text = AppStorageUnit.ModelManager.GetModelWithAddress(CompDataUnit.TCompData.MakeYearsStr(2) + "/" + Meta.Instance.HardCodedFormId() + "/" + Id) as TStrMd;
            return new TCaptionValueBox(Caption, Text == null ? "" : Text.Value);
        }

        public static TCaptionValueBox GetSummationLastYear(Meta Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return LastYear(AppStorageUnit, "summation", "Summation");
        }

        public static TCaptionValueBox GetConclusionOfRiskMemoLastYear(Meta Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return LastYear(AppStorageUnit, "conclusion-of-risk-memo", "Conclusion of risk");
        }

        public static TCaptionValueBox GetMinutesLastYear(Meta Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return LastYear(AppStorageUnit, "minutes", "Minutes");
        }

        public static TCaptionValueBox GetUpdateLastYear(Meta Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return LastYear(AppStorageUnit, "update", "Update");
        }

        public static TCaptionValueBox GetMeetingNotesLastYear(Meta Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return LastYear(AppStorageUnit, "meeting-notes", "Meeting notes");
        }

        public static TCaptionValueBox GetSummaryMemoLastYear(Meta Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return LastYear(AppStorageUnit, "summary-memo", "Summary");
        }

        /// <summary>
        /// The caption is the literal passed here, not read from the file.
        /// </summary>
        public static TCaptionValueBox GetConclusionLastYear(Meta Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return LastYear(AppStorageUnit, "conclusion", "Conclusion");
        }
    }
}
