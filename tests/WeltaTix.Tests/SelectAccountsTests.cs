/*
 * Tests the select-accounts view model against a real SQLite accounts database in a temporary
 * folder, and the account id expression helpers it relies on. The constructor creates the folder
 * and registers the worker thread mock in unity, and Dispose unregisters it and removes the
 * folder. The view model reads an account list such as "19, 3000-3099", marks each account row,
 * and turns the checked rows back into a list.
 */
using System;
using System.IO;
using System.Linq;
using AccountsManagerInterfaceUnit;
using AccountsManagerWorkerThreadUnit;
using AMConstantsUnit;
using AuditStorageUnit;
using WeltaTix.Dialogs.SelectAccountsDlg;
using Xunit;
using Expression = SuperAccountIdExpressionUnit.Units.SuperAccountIdExpressionUnit;

namespace WeltaTix.Tests
{
    /// <summary>
    /// The select-accounts dialog's model over the document's accounts database: the incoming account list (super
    /// accounts and intervals) marks the rows, and the checked rows give the list back as intervals or single ids.
    /// </summary>
    public class SelectAccountsTests : IDisposable
    {
        readonly string Dir = Path.Combine(Path.GetTempPath(), "selectaccounts" + Guid.NewGuid().ToString("N"));

        public SelectAccountsTests()
        {
            Directory.CreateDirectory(Dir);
            TAccountsManagerWorkerThreadFeatureMock.RegisterInUnity(true);
        }

        public void Dispose()
        {
            TAccountsManagerWorkerThreadFeatureMock.RegisterInUnity(false);
            // An IOException while deleting the folder is swallowed, so cleanup cannot fail the
            // test.
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }

        [Fact]
        public void TheIncomingListMarksTheRowsAndTheCheckedRowsComeBackAsIntervalsOrSingleIds()
        {
            TAuditStorageUnit Document = new TAuditStorageUnit();
            IAccountsManager AM = Document.AccountsManager;
            // The database file lives in the test's folder, and finally closes it so the folder
            // can be deleted.
            AM.Init(Path.Combine(Dir, "accounts.db"), true, 1053, TAMDbType.adtSQLite);
            try
            {
                AM.AddOrModifyFinancialYear(AM.NewFinancialYear(new DateTime(2024, 1, 1), new DateTime(2024, 12, 31)));
                foreach (string Id in new[] { "1910", "1920", "1930", "1940", "2440", "3010" })
                {
                    IAccount Account = AM.NewAccount();
                    Account.AccountId = Id;
                    Account.SetAccountName("Konto " + Id);
                    AM.AddOrModifyAccount(Account);
                }

                // "19" is the super account of 1910-1940; 3010 lies in the interval
                SelectAccountsViewModel Model = new SelectAccountsViewModel(Document.StorageUnit, "19, 3000-3099");
                Assert.Equal(new[] { "1910", "1920", "1930", "1940", "2440", "3010" }, Model.Accounts.Select(a => a.AccountId));
                // 1910 to 1940 start with the super account "19" and are Selected, 2440 matches
                // nothing, and 3010 falls inside 3000-3099, so it is marked PartOfInterval rather
                // than Selected.
                Assert.Equal(new[] { SelectState.Selected, SelectState.Selected, SelectState.Selected, SelectState.Selected, SelectState.NotSelected, SelectState.PartOfInterval },
                    Model.Accounts.Select(a => a.SelectedState).ToArray());

                // This checks 1910, 1920, 1930 and 3010, leaving 1940 and 2440 unchecked.
                foreach (SelectableAccount Account in Model.Accounts.Where(a => a.AccountId != "1940" && a.AccountId != "2440"))
                    Account.IsSelected = true;
                // Neighbouring checked rows 1910 to 1930 become one interval; 3010 stands alone
                // because 2440 before it is unchecked.
                Assert.Equal("1910-1930, 3010", Model.ChoosenAccounts);
                Model.UseIndividualAccounts = true;
                // With individual accounts, each checked id is listed on its own.
                Assert.Equal("1910, 1920, 1930, 3010", Model.ChoosenAccounts);
            }
            finally
            {
                AM.CloseDB();
            }
        }

        [Fact]
        public void AnAccountIsInTheListByItsIdItsSuperAccountOrAnIntervalCutToTheBoundsLength()
        {
            // Surrounding spaces are trimmed, the empty entry is dropped, ";" also separates
            // entries, the repeated "19" is removed, and "3000 - 3099" loses its inner spaces.
            Assert.Equal("19, 3000-3099", Expression.MakeAccountIdListProper(" 19,,3000 - 3099; 19 "));
            Assert.Equal("", Expression.MakeAccountIdListProper(""));
            string Intervals, Singles;
            // Each part keeps the input order.
            Expression.SplitAccountIdListInTwoLists("1910, 30-39, 2440, 1930-1939", out Intervals, out Singles);
            Assert.Equal("30-39, 1930-1939", Intervals);
            Assert.Equal("1910, 2440", Singles);

            // A short id acts as a prefix: "1910" starts with "19" and "2910" does not.
            Assert.True(Expression.IsAccountIdInList("1910", "19"));
            Assert.False(Expression.IsAccountIdInList("2910", "19"));
            // The id is cut to the bounds' length before comparing: "3950" becomes "39", which is
            // inside 30-39, and "4010" becomes "40", which is outside.
            Assert.True(Expression.IsAccountIdInList("3950", "30-39"));
            Assert.False(Expression.IsAccountIdInList("4010", "30-39"));
            Assert.True(Expression.IsAccountIdInList("1939", "1930-1939"));
            Assert.False(Expression.IsAccountIdInList("1940", "1930-1939"));
        }
    }
}
