using System.Collections.Generic;
using AuditReportGeneratorUnit;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace PrintReportGeneratorUnit
{
    /// <summary>
    /// The report generator's printout: what the document's forms give it for the reports the settings ask for (each
    /// form's GenerateReport, in the order of the navigation tree): the forms' texts under each form's caption, then,
    /// when the settings ask for the summary of risks, the forms' risks (PrintRisks).
    /// </summary>
    [Borland.Delphi.TUnitName("PrintReportGeneratorUnit")]
    public partial class TPrintReportGenerator
    {
        internal TReportGeneratorSettings FSettings;
        internal readonly List<TReportGeneratorData> FList = new List<TReportGeneratorData>();

        public TPrintReportGenerator(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TReportGeneratorSettings Settings)
            : base(ReportName, AppStorageUnit)
        {
            FSettings = Settings;
        }

        /// <summary>The account claims of a risk as the printout shows them: their short values, joined by commas.</summary>
        internal static string FormatClaim(TPrintReportGenerator Self, string AccountClaimRefs)
        {
            return new AccountClaimConnectionUnit.TAccountClaimConnections(Self.AppStorageUnit, AccountClaimRefs).MakeShortValueCommaList();
        }

        void CollectData(TMd Item)
        {
            TMvFormItemMd FormItem = Item as TMvFormItemMd;
            AuditFormMdUnit.TAuditFormMd Form = FormItem == null ? null : FormItem.GetAuditFormMd();
            if (Form != null)
            {
                TReportGeneratorData Data = Form.GenerateReport(FSettings);
                Data.Header = FormItem.Caption;
                FList.Add(Data);
            }
            for (int I = 0; I < Item.ModelCount(); I++)
                CollectData(Item.GetModel(I));
        }

        public override void Body()
        {
            FList.Clear();
            TItemMd Tree = AppStorageUnit.GetTreeModel(false);
            if (Tree != null)
                CollectData(Tree);
            PrintHeadline(FReportName);
            string SubHeader = AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afSubHeader);
            foreach (TReportGeneratorData Data in FList)
            {
                if (Data.Comments.Count == 0)
                    continue;
                TextPrint(Data.Header, 0.0, SubHeader, ReportTypesUnit.TTabAlignment.taLeft);
                NewRow(ReportTypesUnit.TRowSpacing.rsOneAndHalf);
                foreach (TReportGeneratorComment Comment in Data.Comments)
                    PrintMemo(Comment.Caption, Comment.Text);
                NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
            }
            if (FSettings.SumOfRisksReport)
                PrintRisks(true);
        }

        public override void Destroy()
        {
            foreach (TReportGeneratorData Data in FList)
                Data.Free();
            FList.Clear();
            base.Destroy();
        }
    }
}
