/*
 * Tests the account graph container against a temporary SQLite accounts database. The database
 * holds the 2023 year, January and February periods, account 1910 and three ledger entries. An
 * in-memory accounts manager reads from it and also holds the year, the account, an opening
 * balance and the January period. Each test calls Container.Init and then reads the data carrier
 * of the graph frame that the container holds as its first control. It checks the bar and line
 * series, the y-axis placement and the x-axis labels. Year mode sums entries per period, and
 * period mode sums them per day.
 */
using System;
using System.IO;
using AccountGraphViewUnit;
using AccountsDbUnit;
using AMConstantsUnit;
using Borland.Vcl;
using GraphDotNetImplementationAssembly;
using GraphNetFrameComponent;
using GraphUtilityTypesUnit;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>
    /// The account graph (003's TAccountGraphViewerContainer): an account's ledger entries summed per period (bars) and their
    /// running total or balance (line) over a year, or per day over a period, handed to 047's graph frame.
    /// </summary>
    public class AccountGraphViewTests : IDisposable
    {
        /// <summary>
        /// A fresh temp directory per test instance keeps each test's database file apart. Dispose
        /// deletes it.
        /// </summary>
        readonly string Dir = Path.Combine(Path.GetTempPath(), "accgraph" + Guid.NewGuid().ToString("N"));
        readonly InMemoryAccountsManager AM = new InMemoryAccountsManager();
        readonly TAccountGraphViewerContainer Container = new TAccountGraphViewerContainer(null);

        public AccountGraphViewTests()
        {
            Directory.CreateDirectory(Dir);
            // Every graph built after this point comes from a PngGraph. This is a static setting,
            // so it stays in place for later tests too.
            GraphModule.NewGraphInstance = new PngGraph();
            TAccountsDatabase Db = new TAccountsDatabase(null, new AMNotifierUnit.TAMNotifier(), "", 1053, TAMDbType.adtSQLite);
            Db.CreateDatabase(Path.Combine(Dir, "graph.db"));
            Db.OpenDatabase(true, "");
            // Year 1 covers 2023. Period 11 is January and period 12 is February, both in that
            // year.
            Db.ExecuteNonQueryCommand("INSERT INTO FinancialYears (UniqueId, BeginDate, EndDate) VALUES (1, ?, ?)", new DateTime(2023, 1, 1), new DateTime(2023, 12, 31));
            Db.ExecuteNonQueryCommand("INSERT INTO Periods VALUES (11, 1, 0, ?, ?)", new DateTime(2023, 1, 1), new DateTime(2023, 1, 31));
            Db.ExecuteNonQueryCommand("INSERT INTO Periods VALUES (12, 1, 1, ?, ?)", new DateTime(2023, 2, 1), new DateTime(2023, 2, 28));
            Db.ExecuteNonQueryCommand("INSERT INTO Accounts VALUES (1, '1910', 'Kassa', 0, 0)");
            Db.ExecuteNonQueryCommand("INSERT INTO Journals VALUES (1, 'A')");
            // The two January 10 entries in period 11 sum to 200 + 25 = 225. The February entry
            // gives -30. These are the two bar values the year test expects.
            AddEntry(Db, 100, 11, new DateTime(2023, 1, 10), 200m);
            AddEntry(Db, 101, 11, new DateTime(2023, 1, 10), 25m);
            AddEntry(Db, 102, 12, new DateTime(2023, 2, 3), -30m);
            // The manager's ledger data comes from this database. The year, account, opening and
            // period below live only in the in-memory manager.
            AM.Db = Db;

            AM.AddOrModifyFinancialYear(AM.NewFinancialYear(new DateTime(2023, 1, 1), new DateTime(2023, 12, 31)));
            InMemoryAccountsManager.Account Account = (InMemoryAccountsManager.Account)AM.NewAccount();
            Account.AccountId = "1910";
            AM.AddOrModifyAccount(Account);
            // The opening balance of 1000 is what the balance line starts from: 1000 + 225 = 1225,
            // then 1225 - 30 = 1195.
            AM.Balances[0].Opening = 1000m;
            // Only period 11 is known to the manager, and it is the period the day-by-day test
            // asks for.
            AM.Periods.Add(new InMemoryAccountsManager.Period { Id = 11, YearId = AM.Years[0].Id, Begin = new DateTime(2023, 1, 1), End = new DateTime(2023, 1, 31) });
        }

        public void Dispose()
        {
            // The database is disposed before the directory is deleted, so its file is no longer
            // held. An IOException on delete is swallowed so that a leftover temp folder does not
            // fail the test.
            AM.Db.Dispose();
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }

        static void AddEntry(TAccountsDatabase Db, int Id, int PeriodId, DateTime Date, decimal Amount)
        {
            // One journal entry and one ledger entry share the same Id, on journal 1 and account
            // 1. The amount is passed as a Currency.
            Db.ExecuteNonQueryCommand("INSERT INTO JournalEntries VALUES (?, ?, 1, 0, ?, '', 'x', ?, ?, '', 0)", Id, PeriodId, Id.ToString(), Date, Date);
            Db.ExecuteNonQueryCommand("INSERT INTO LedgerEntries VALUES (?, 1, ?, 1, 'x', ?, ?, '', 0, 0)", Id, Id, Date, (Borland.Delphi.Currency)Amount);
        }

        GraphDataCarrier Carrier()
        {
            // The carrier is fetched fresh on each call because changing a container setting
            // replaces it, as the NotSame check shows.
            return ((TGraphNetFrameComponent)Container.get_Controls(0)).DataCarrier;
        }

        [Fact]
        public void YearGraphShowsEachPeriodsChangeAndTheBalanceFromTheOpening()
        {
            // Passing the year id with -1 for the period asks for the year graph. Here the line
            // series is built from the opening balance.
            Container.Init("Kassa", AM, "1910", AM.Years[0].Id, -1, true);

            GraphDataCarrier Graph = Carrier();
            Assert.Equal(2, Graph.SeriesList.Count);
            Assert.Equal("Account 1910", Graph.SeriesList[0].Description);
            Assert.Equal(TGraphStyle.Bar, Graph.SeriesList[0].GraphStyle);
            // There are only two bar values, for January (225) and February (-30), although the x
            // axis has twelve labels.
            Assert.Equal(new double[] { 225, -30 }, Graph.SeriesList[0].GetData());
            Assert.Equal("Balance", Graph.SeriesList[1].Description);
            Assert.Equal(new double[] { 1225, 1195 }, Graph.SeriesList[1].GetData());
            Assert.Equal(TYAxisPos.yapDualRightLeft, Graph.YAxisPosition);
            // There is one label per month of the year, month first and then the two-digit year:
            // "0123" is January 2023 and "1223" is December.
            Assert.Equal(12, Graph.XAxisValues.Length);
            Assert.Equal("0123", Graph.XAxisValues[0]);
            Assert.Equal("1223", Graph.XAxisValues[11]);

            // Without the opening balance the line is the running total, on the one axis.
            Container.AccumulatedValueFromIB = false;
            // Setting the property rebuilds the graph and hands the frame a new carrier.
            Assert.NotSame(Graph, Carrier());
            Assert.Equal("Accumulated", Carrier().SeriesList[1].Description);
            // The running total without the opening is 225, then 225 - 30 = 195.
            Assert.Equal(new double[] { 225, 195 }, Carrier().SeriesList[1].GetData());
            Assert.NotEqual(TYAxisPos.yapDualRightLeft, Carrier().YAxisPosition);
        }

        [Fact]
        public void PeriodGraphShowsEachDayAndFindsTheAccountByItsUniqueId()
        {
            // The account is passed by its unique Id rather than "1910", and the container
            // resolves it to AccountId "1910". Year -1 with period 11 asks for the per-day graph.
            Container.Init("Kassa", AM, AM.Accounts[0].Id, -1, 11, false);

            Assert.Equal("1910", Container.AccountId);
            GraphDataCarrier Graph = Carrier();
            double[] Days = Graph.SeriesList[0].GetData();
            // There is one value for each of January's 31 days. Index 9 is January 10, holding 200
            // + 25.
            Assert.Equal(31, Days.Length);
            Assert.Equal(225, Days[9]);
            // With false, the line is the running total, so day 31 still shows 225 and not 1225.
            Assert.Equal(225, Graph.SeriesList[1].GetData()[30]);
            Assert.Equal(31, Graph.XAxisValues.Length);
            // Day labels are day then month: "0101" for January 1 and "3101" for January 31.
            Assert.Equal("0101", Graph.XAxisValues[0]);
            Assert.Equal("3101", Graph.XAxisValues[30]);
        }
    }
}
