using AuditPrint;
using ReportTypesUnit;

namespace PrintOwnReportUnit
{
    /// <summary>
    /// The printout of an own report: its index and caption as the headline, then each form's page (the form's
    /// caption) with its notes: the note's caption with its three report flags marked X in three columns at the
    /// right margin, and the memo under it.
    /// </summary>
    public partial class TOwnReport
    {
        internal string FReportIndex;
        internal TOwnReportData FReportData;

        public TOwnReport(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string ReportCaption, string ReportIndex, TOwnReportData ReportData)
            : base(ReportCaption, AppStorageUnit)
        {
            FReportIndex = ReportIndex ?? "";
            FReportData = ReportData;
        }

        public TOwnReportData ReportData
        {
            get { return FReportData; }
        }

        public override void Body()
        {
            PrintHeadline(FReportIndex == "" ? FReportName : FReportIndex + " " + FReportName);
            string Bold = AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold);
            string Normal = AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal);
            int Right = GlueToRightMargin();
            for (int P = 0; P < FReportData.PageCount; P++)
            {
                TOwnReportPage Page = FReportData.get_Pages(P);
                TextPrint(Page.Caption, 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afSubHeader), TTabAlignment.taLeft);
                NewRow(TRowSpacing.rsOneAndHalf);
                for (int N = 0; N < Page.NoteCount; N++)
                {
                    TOwnReportNote Note = Page.get_Notes(N);
                    NoPgBreakBegin();
                    TextPrint(Note.Caption, 0.0, Bold, TTabAlignment.taLeft);
                    for (int C = 0; C < Note.Checks.Length; C++)
                        if (Note.Checks[C])
                            TextPrint("X", Right - 10 * (Note.Checks.Length - C), Normal, TTabAlignment.taCenter);
                    NewRow(TRowSpacing.rsNormal);
                    LongTextPrint(Note.Text, 0.0, Right - 10 * Note.Checks.Length - 5, Normal);
                    NewRow(TRowSpacing.rsNormal);
                    NoPgBreakEnd();
                }
                NewRow(TRowSpacing.rsNormal);
            }
        }

        new public partial class Meta
        {
            new public static Meta Instance;
        }
    }
}
