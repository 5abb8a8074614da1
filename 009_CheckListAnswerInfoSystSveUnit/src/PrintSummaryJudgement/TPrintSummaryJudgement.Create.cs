using AuditPrint;
using BaseAppStorageUnit;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;
using ReportTypesUnit;

namespace PrintSummaryJudgement
{
    /// <summary>
    /// The printout of the summary judgement form (its constructor and the two ways it prints lists; no other file holds
    /// them): the form's judgements are grids of its own, its list below the memos the description lists' bottom list.
    /// </summary>
    public partial class TPrintSummaryJudgement
    {
        public static sa bua;

        public TPrintSummaryJudgement(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }

        /// <summary>
        /// The form's grids (all but its bottom list), under the heading of line 0 of Strings; nothing when none of them
        /// has rows.
        /// </summary>
        public static void PrintGrid(string BasicAddress, TMd DetailModel, TAuditMvPrintout Report, TStringList Strings)
        {
            bool Headed = false;
            for (int I = 0; DetailModel != null && I < DetailModel.ModelCount(); I++)
            {
                TGridMd Grid = DetailModel.GetModel(I) as TGridMd;
                if (Grid == null || Grid.RowCount() == 0 || Grid.Id == PrintDescriptionListUnit.TPrintAI_Base.cBottomList)
                    continue;
                if (!Headed && Strings.Count > 0)
                {
                    Report.TextPrint(Strings.get_Strings(0), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);
                    Report.NewRow(TRowSpacing.rsNormal);
                }
                Headed = true;
                Report.PrintGrid(Grid, null);
                Report.NewRow(TRowSpacing.rsNormal);
            }
        }

        /// <summary>The list below the form's memos, headed by line StartIndex of Strings (as the description lists print it).</summary>
        public static void PrintBottomListEndless(string BasicAddress, TStringList Strings, int StartIndex, TAuditMvPrintout Report)
        {
            PrintDescriptionListUnit.TPrintAI_Base.PrintBottomListEndless(bua, BasicAddress, Strings, StartIndex, Report);
        }
    }
}
