using Borland.Vcl;
using AuditPrint;
using CyveviaFormattingUnit;
using FormatListUnit;
using MvAuditStepModelsUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using MvWorkPaperUnit;
using ReportTypesUnit;
using static AuditPrint.Units.AuditPrint;

namespace RePrintWorkPaperUnit
{
    // The work paper printout's constructor and the parts its body prints (no other file holds them). The captions are
    // lines of WorkPapers.txt: 0 the account compilation's heading, 1-4 its columns (account, name, this year, last
    // year); 10 the work programme's heading; 11 the intermediate goals' heading.
    public partial class TPrintWorkPaper
    {
        public TPrintWorkPaper(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }

        public partial class ut
        {
            public static ut bzw;
        }

        static string Caption(TStringList Captions, int Index)
        {
            return Captions.Count > Index ? Captions.get_Strings(Index) : "";
        }

        /// <summary>
        /// The post's accounts: a row each with its id, its name and its closing balance of this year and the year before,
        /// then the sums; nothing when the post has no accounts.
        /// </summary>
        internal static void AccountCompilation(ut Self, TMvWorkPaperModel WorkPaperMd, TStringList Captions, TAuditMvPrintout Report, string BasicAddress)
        {
            AuditStorageUnit.TAuditStorageUnit StorageUnit = (AuditStorageUnit.TAuditStorageUnit)Report.AppStorageUnit;
            AccountUnit.IAccountList Accounts = StorageUnit.PostAccountList.GetAccountList(WorkPaperMd.ItemMd.FormId);
            if (Accounts == null || Accounts.GetAccountCount() == 0)
                return;
            double Right = Report.GlueToRightMargin();
            TFormatFloat Format = new TFormatFloat(TShowZero.szShowZero, TShowThousandOptions.SP, "", false, TDecimalSeparator.dsDefault, 0, 0);
            try
            {
                Report.TextPrint(Caption(Captions, 0), 0.0, CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);
                Report.NewRow(TRowSpacing.rsNormal);
                Report.TextPrint(Caption(Captions, 1), 0.0, CnvFontAlias(TAuditFontAlias.afTableHeader), TTabAlignment.taLeft);
                Report.TextPrint(Caption(Captions, 2), 25.0, CnvFontAlias(TAuditFontAlias.afTableHeader), TTabAlignment.taLeft);
                Report.TextPrint(Caption(Captions, 3), Right - 35, CnvFontAlias(TAuditFontAlias.afTableHeader), TTabAlignment.taRight);
                Report.TextPrint(Caption(Captions, 4), Right, CnvFontAlias(TAuditFontAlias.afTableHeader), TTabAlignment.taRight);
                Report.NewRow(TRowSpacing.rsNormal);
                double ThisYear = 0, LastYear = 0;
                for (int I = 0; I < Accounts.GetAccountCount(); I++)
                {
                    AccountUnit.IAccount Account = Accounts.GetAccount(I);
                    AccountsManagerInterfaceUnit.IAccount Ledger = StorageUnit.AccountsManager.GetAccount(Account.GetAccountId());
                    Report.TextPrint(Account.GetAccountId(), 0.0, CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                    Report.TextPrint(Ledger != null ? Ledger.GetAccountName() : "", 25.0, CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                    Report.NumberPrint(Account.GetUB(1), Right - 35, CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Format);
                    Report.NumberPrint(Account.GetUB(2), Right, CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Format);
                    Report.NewRow(TRowSpacing.rsNormal);
                    ThisYear += Account.GetUB(1);
                    LastYear += Account.GetUB(2);
                }
                Report.NumberPrint(ThisYear, Right - 35, CnvFontAlias(TAuditFontAlias.afSumBold), TTabAlignment.taRight, Format);
                Report.NumberPrint(LastYear, Right, CnvFontAlias(TAuditFontAlias.afSumBold), TTabAlignment.taRight, Format);
                Report.NewRow(TRowSpacing.rsCustom, 12, null);
            }
            finally
            {
                Format.Free();
            }
        }

        /// <summary>
        /// The post's audit steps (its work programme): each step's "when" rows (only those of WhenRef when one is given),
        /// as the work paper's step list makes them, with the step's header, the assertions it covers, when it is done
        /// and its reference, then the step's text; nothing when the post has no steps.
        /// </summary>
        internal static void WorkProgramList(ut Self, TMvWorkPaperModel WorkPaperMd, string WhenRef, string Post, TStringList Captions, TAuditMvPrintout Report)
        {
            TMd Steps = TAuditStepHandler.FindAuditStepListModelUnderPost(Report.AppStorageUnit, Post, 1);
            TObjectList Rows = new TObjectList();
            for (int I = 0; Steps != null && I < Steps.ModelCount(); I++)
            {
                TStepMd Step = Steps.GetModel(I) as TStepMd;
                if (Step != null)
                    TMvWorkPaperRow.AddInList(TMvWorkPaperRow.MetaTMvWorkPaperRow.Instance, Report.AppStorageUnit, Rows, Rows.Count, Post, Step.Header, Step, TStepItemViewOption.sivoStep, WhenRef);
            }
            if (Rows.Count == 0)
                return;
            double Right = Report.GlueToRightMargin();
            Report.TextPrint(Caption(Captions, 10), 0.0, CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);
            Report.NewRow(TRowSpacing.rsNormal);
            for (int I = 0; I < Rows.Count; I++)
            {
                TMvWorkPaperStepItem Item = (TMvWorkPaperStepItem)Rows.get_Items(I);
                Report.TextPrint(Item.Row.Header, 0.0, CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);
                Report.TextPrint(Item.Row.PostTypeStr ?? "", Right - 70, CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                Report.TextPrint(Item.Row.WhenText ?? "", Right - 40, CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                Report.TextPrint(Item.Reference, Right, CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight);
                Report.NewRow(TRowSpacing.rsNormal);
                if (Item.Row.StepModel.Text != "")
                    Report.LongTextPrint(Item.Row.StepModel.Text, 0.0, Right - 75, CnvFontAlias(TAuditFontAlias.afNormal));
            }
            Report.NewRow(TRowSpacing.rsCustom, 6, null);
        }

        /// <summary>
        /// The post's assertions (its intermediate goals): each with the inherent and control risk assessed for it and its
        /// evaluation text; nothing when the post has none.
        /// </summary>
        internal static void IntermediateGoal(ut Self, TMvWorkPaperModel WorkPaperMd, TStringList Captions, string Post, TAuditMvPrintout Report)
        {
            TPostMd PostMd = TAuditStepHandler.FindAuditPostModel(Report.AppStorageUnit, Post, 1);
            if (PostMd == null || PostMd.AccountClaimList.Count == 0)
                return;
            double Right = Report.GlueToRightMargin();
            Report.TextPrint(Caption(Captions, 11), 0.0, CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);
            Report.NewRow(TRowSpacing.rsNormal);
            for (int I = 0; I < PostMd.AccountClaimList.Count; I++)
            {
                TAccountClaim Claim = PostMd.AccountClaimList[I];
                TShortStrMd Assertion = TAuditStepHandler.FindPostTypeItemModel(Report.AppStorageUnit, PostMd, Claim.PostTypeItemRef, 1);
                Report.TextPrint(Assertion != null ? Assertion.Value : Claim.PostTypeItemRef, 0.0, CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                Report.TextPrint(TPostMd.InherentRiskToStr(TPostMd.hp.Instance, Claim.InherentRisk, false), Right - 60, CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                Report.TextPrint(TPostMd.ControlRiskToStr(TPostMd.hp.Instance, Claim.ControlRisk, false), Right - 30, CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                Report.NewRow(TRowSpacing.rsNormal);
                if (!string.IsNullOrEmpty(Claim.EvaluationText))
                    Report.LongTextPrint(Claim.EvaluationText, 10.0, Right, CnvFontAlias(TAuditFontAlias.afNormal));
            }
            Report.NewRow(TRowSpacing.rsCustom, 6, null);
        }
    }
}
