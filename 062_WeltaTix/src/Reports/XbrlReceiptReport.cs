using CyveviaSystemTypes;
using ReportTypesUnit;
using WeltaTix.Dialogs.XbrlDialogs;

namespace WeltaTix.Reports
{
    /// <summary>
    /// The printout of the receipt of a report filed with the company register: the receipt's heading and text, then the
    /// company, its organisation number, the financial year, who filed it and when.
    /// </summary>
    public class XbrlReceiptReport : AuditPrint.TAuditPrintout
    {
        private readonly XbrlReceiptViewModel receipt;

        public XbrlReceiptReport(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, XbrlReceiptViewModel receipt)
            : base("Kvitto", AppStorageUnit)
        {
            this.receipt = receipt;
        }

        public override void Body()
        {
            PrintHeadline(receipt.ReportCaption);
            PrintMemo("", receipt.BodyText);
            NewRow(TRowSpacing.rsNormal);
            PrintRow("Företag", receipt.CompanyName);
            PrintRow("Organisationsnummer", receipt.SSN);
            PrintRow("Räkenskapsår", receipt.StartDate + " - " + receipt.EndDate);
            PrintRow("Inlämnad av", receipt.Submitter);
            PrintRow("Inlämnad", receipt.SubmitTime);
        }

        private void PrintRow(string caption, string value)
        {
            TextPrint(caption, 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), TTabAlignment.taLeft);
            TextPrint(value ?? "", 50.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), TTabAlignment.taLeft);
            NewRow(TRowSpacing.rsNormal);
        }

        /// <summary>Shows the receipt's printout (aPreview, or a preview behaviour) or prints it aNoOfPrintOuts times.</summary>
        public static void Print(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, XbrlReceiptViewModel receipt, TReportBehaviour aReportBehaviour, bool aPreview, int aNoOfPrintOuts)
        {
            XbrlReceiptReport report = new XbrlReceiptReport(AppStorageUnit, receipt);
            ReportGeneratorManagerUnit.TReportGeneratorManager manager = ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance(AppStorageUnit);
            if (aPreview || aReportBehaviour == TReportBehaviour.rbPreview)
                manager.Preview(report);
            else
                for (int i = 0; i < aNoOfPrintOuts; i++)
                    manager.Print(report);
        }
    }
}
