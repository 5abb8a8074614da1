/*
 * Prints the Swedish audit report settings printout for a document whose audit report form is
 * opened from the navigation tree and filled in. The printout's body rows are compared as
 * pipe-joined column texts. Print takes the company type and sets the CEO and dividend flags, a
 * sign place and one signer row. That lets one test compare the options printed for two company
 * types. The rows required and the rows that must be absent show which options belong to each
 * type.
 */
using System.Collections.Generic;
using System.Linq;
using AlreVia;
using AuditReportSveDocumentUnit;
using AuditStorageUnit;
using DelphiUnityUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using PrintAuditReportSettingsSveUnit;
using ReportGeneratorManagerUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class PrintAuditReportSettingsSveTests
    {
        /// <summary>
        /// Rows come out page by page, row by row, which the check on the last row relies on. A
        /// column that is not a TPrnTextObj makes Cast throw InvalidCastException.
        /// </summary>
        static List<string> BodyRows(TCyveviaReport Report)
        {
            List<string> Rows = new List<string>();
            foreach (TPage Page in Report.PageColl)
                foreach (TRowObj Row in Page.Body)
                    Rows.Add(string.Join("|", Row.ColumnColl.Cast<TPrnTextObj>().Select(T => T.Text)));
            return Rows;
        }

        static List<string> Print(TRbCompanyType CompanyType)
        {
            // Print registers a new manager singleton and builds a new document on each call, so
            // the two printouts share no form data.
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(IReportGeneratorManager), new TReportGeneratorManagerSingelton());
            TReportGeneratorManager Manager = TReportGeneratorManager.GetInstance(null);
            TAuditStorageUnit Unit = new TAuditStorageUnit();
            Unit.ModelManager.Model = new TMd("root");
            Unit.ModelManager.Model.AddModel(new TMd("years"), false).AddModel(new TMd("current"), false);
            TMvFormItemMd Item = (TMvFormItemMd)Unit.GetTreeModel(true).AddModel(new TMvFormItemMd("TMvAuditReportSveModel", "audit-report-data", "Revisionsberättelse", 3, "{A0R}", false, false, TItemType.itFormWithAddress, true, TVisible.vsAlways), false);
            // After Execute the item hands out the form model the fields are set on;
            // GetAuditFormMd follows it.
            Item.Execute();
            TMvAuditReportSveModel Data = (TMvAuditReportSveModel)Item.GetAuditFormMd();
            ((TIntMd)Data.FindModel("company-type", false)).Value = (int)CompanyType;
            ((TBoolMd)Data.FindModel("CEO", false)).Value = true;
            ((TBoolMd)Data.FindModel("proposes-dividend", false)).Value = true;
            ((TStrMd)Data.FindModel("sign-place", false)).Value = "Lund";
            TGridMd Signers = (TGridMd)Data.FindModel("signer-list", false);
            // AddRow returns the new row's index, which is used for the cells in columns 0 to 2.
            int Row = Signers.AddRow();
            ((TStrMd)Signers.GetCell(0, Row)).Value = "Anna";
            ((TStrMd)Signers.GetCell(1, Row)).Value = "Berg";
            ((TStrMd)Signers.GetCell(2, Row)).Value = "Auktoriserad revisor";

            // The printout is given the item and its address, the same pair the form was opened
            // from.
            TPrintAuditReportSettingsSve Report = new TPrintAuditReportSettingsSve("Revisionsberättelse", Unit, Item, Item.GetMvAddress());
            Manager.Print(Report);
            return BodyRows(Report);
        }

        [Fact]
        public void TheSettingsPrintoutPrintsTheOptionsOfTheCompanyFormAndTheSigners()
        {
            List<string> Rows = Print(TRbCompanyType.ctAB);

            Assert.Contains("Aktiebolag", Rows);
            // "Jag" or "Vi": the author field is not set, so the alternative is marked.
            Assert.Contains("Jag|X|Vi", Rows);
            Assert.Contains("Vinsten disp.|X|Förlusten beh.", Rows);
            Assert.Contains("X|Styrelsen föreslår vinstutdelning (ISA)", Rows);
            Assert.Contains("X|VD", Rows);
            Assert.Contains("Ort:|Lund", Rows);
            // The signer row is expected to be the very last body row.
            Assert.Equal("Anna|Berg|Auktoriserad revisor", Rows.Last());
            // A foundation's options are not an aktiebolag's.
            Assert.DoesNotContain(Rows, R => R.EndsWith("Förvaltaren"));

            List<string> Foundation = Print(TRbCompanyType.ctFoundation);
            Assert.Contains("Styrelsen|X|Förvaltaren", Foundation);
            Assert.Contains("Föreskrifter i stiftelseförordnandet", Foundation);
            // Neither the managing-director row nor the dividend row may appear for a foundation,
            // though both flags were set.
            Assert.DoesNotContain(Foundation, R => R.EndsWith("VD") || R.Contains("vinstutdelning"));
        }
    }
}
