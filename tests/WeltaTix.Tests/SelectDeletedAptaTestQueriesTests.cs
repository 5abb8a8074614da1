/*
 * Writes a standard questions file next to the program, then checks that the view model lists only
 * the questions the document does not hold, in file order, with each field formatted for display.
 * The file is deleted in finally.
 */
using System;
using System.IO;
using System.Linq;
using AptaTestTypesUnit;
using AuditStorageUnit;
using CyveviaSystemTypes;
using WeltaTix.Dialogs.SelectDeletedAptaTestQueriesDlg;
using Xunit;

namespace WeltaTix.Tests
{
    /// <summary>
    /// The dialog that restores deleted test questions: the program's standard questions (AptaTestQuestions.xml beside the
    /// program) that the document no longer holds, in the file's order, each shown as its row's texts.
    /// </summary>
    public class SelectDeletedAptaTestQueriesTests
    {
        [Fact]
        public void TheStandardQuestionsTheDocumentLacksAreListedWithTheActiveChartOfAccountsTexts()
        {
            string FileName = TMEPGlobal.ProgramPath + "AptaTestQuestions.xml";
            // WriteAllText replaces any file with this name, and finally removes it.
            File.WriteAllText(FileName,
                "<apta-test-queries>" +
                "<query id=\"1\" caption=\"Kassa\" description=\"Stora uttag\" debit-or-credit=\"credit\" from-period=\"1\" to-period=\"12\">" +
                "<base-accounts new=\"19\" old=\"10\"/><contra-accounts new=\"30-39\" old=\"30-38\"/><journal-ids>A,B</journal-ids>" +
                "<smallest-sum-base-account>10000</smallest-sum-base-account><from-percentage>10</from-percentage><to-percentage>20.5</to-percentage></query>" +
                "<query id=\"2\" caption=\"Kvar\"/>" +
                "<query id=\"3\" caption=\"Moms\" from-period=\"3\"><result journal-entries-after-sampling=\"1234\"/></query>" +
                "</apta-test-queries>");
            try
            {
                TAuditStorageUnit Document = new TAuditStorageUnit();
                // The document already holds question 2, so only 1 and 3 are listed.
                Document.AptaQueryManager.TestQuestions.Add(new TAptaTestQuery { Id = "2" });

                SelectDeletedAptaTestQueriesViewModel Model = new SelectDeletedAptaTestQueriesViewModel(Document);

                Assert.Equal(new[] { "1", "3" }, Model.RemovedTestQuestions.Select(q => q.Query.Id).ToArray());
                SelectableTestQuestion Cash = Model.RemovedTestQuestions[0];
                Assert.Equal("19", Cash.BaseAccounts);
                Assert.Equal("30-39", Cash.ContraAccounts);
                // "credit" is shown as "-".
                Assert.Equal("-", Cash.DebitOrCredit);
                // The journal ids "A,B" get a space after the comma.
                Assert.Equal("A, B", Cash.JournalIdExpression);
                // 10000 is shown with a space between thousands.
                Assert.Equal("10 000", Cash.SmallestSumBaseAccount);
                // Elements absent from the query give empty strings.
                Assert.Equal("", Cash.SmallestSumDifference);
                // The file's "20.5" is shown with the current decimal separator between the two
                // bounds.
                Assert.Equal("10 - 20" + Borland.Vcl.Units.SysUtils.DecimalSeparator + "5", Cash.Percentage);
                Assert.Equal("1 - 12", Cash.Period);
                Assert.Equal("", Cash.NumberOfApprovedJournalEntries);
                SelectableTestQuestion Vat = Model.RemovedTestQuestions[1];
                // With only a from-period, the period is shown as that single value.
                Assert.Equal("3", Vat.Period);
                Assert.Equal("1 234", Vat.NumberOfApprovedJournalEntries);

                // the old chart of accounts type shows the old accounts
                Document.TaQueryManager.NewChartOfAccountsType = false;
                // With the old chart of accounts type, the "old" attribute is used, so "10" is
                // shown instead of "19".
                Assert.Equal("10", new SelectDeletedAptaTestQueriesViewModel(Document).RemovedTestQuestions[0].BaseAccounts);
            }
            finally
            {
                File.Delete(FileName);
            }
        }
    }
}
