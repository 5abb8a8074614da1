/*
 * Prints the related-parties part of a company description: a grid, a memo under a heading read
 * from a text file, a risk list, then the attachment list. The static method does the work, and
 * the override calls it with CompanyDescriptionBaseMeta.bsv.
 */
using Borland.Delphi;
using Borland.Vcl;
using AuditPrint;
using MvNavigationTreeUnit;
using AuditStorageUnit;
using BaseAppStorageUnit;
using MvModelUnit;

namespace PrintCompanyDescriptionUnit
{
    [TUnitName("PrintCompanyDescriptionUnit")]
    public partial class TPrintRelatedParties : TPrintCompanyDescriptionBase
    {

        public TPrintRelatedParties(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress) : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }

        internal static void PrintBodyContentToReport(CompanyDescriptionBaseMeta Self, string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
        {
            var StringList = default(Borland.Vcl.TStringList);
            // Report.AppStorageUnit must be a TAuditStorageUnit, or this cast throws before
            // anything is printed.
            TAuditStorageUnit AuditStorageUnit = (TAuditStorageUnit)Report.AppStorageUnit;
            StringList = new Borland.Vcl.TStringList();
            try
            {
                // The grid, memo and risk list print only when the heading file loads. The
                // attachment list after the finally prints either way.
                if (AuditPrint.Units.AuditPrint.FillStringListFromFile(StringList, "CompanyDescriptionRelatedParties.txt") )
                {
                    TPrintCompanyDescriptionBase.PrintRelatedPartiesGrid(Self, BasicAddress, Report);
                    // The model at BasicAddress plus "/descriptiontext-memo" must be a TStrMd for
                    // this cast.
                    string relatedPartiesText = ((TStrMd)(AuditStorageUnit.ModelManager.GetModelWithAddress(BasicAddress + "/" + "descriptiontext-memo"))).Value;
                    // Needs at least one heading line and non-empty text. Otherwise only the memo
                    // is skipped, and the risk list still prints.
                    if (StringList.Count > 0 && !string.IsNullOrEmpty(relatedPartiesText))
                        Report.PrintMemo(StringList.get_Strings(0), relatedPartiesText);
                    TPrintCompanyDescriptionBase.PrintRiskList(Self, BasicAddress, MvFormItemMd, Report);
                }
            }
            finally
            {
                // Runs even when printing throws, so the list is always freed.
                StringList.Free();
            }

            Report.PrintAttachmentList(MvFormItemMd);
        }

        public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
        {
            PrintBodyContentToReport(CompanyDescriptionBaseMeta.bsv, BasicAddress, MvFormItemMd, Report);
        }
    }
}
