/*
 * Checks the diagram analysis engine against a SQLite accounts database built in a temporary
 * directory. It covers the first period with entries for a list of accounts, per-period totals,
 * and period-to-period differences. NewDb fills a financial year, three monthly periods, three
 * accounts and a journal. AddEntry books one amount, and Values reads a period-value list into an
 * array for comparison.
 */
using System;
using System.IO;
using AccountsDbUnit;
using AMConstantsUnit;
using AMPeriodValueUnit;
using Borland.Delphi;
using Diagram_AnalysisEngineUnit;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>
    /// xUnit runs the tests in this named collection one at a time, not in parallel with each
    /// other.
    /// </summary>
    [Collection("AccountsWorkerThreadFeature")]
    public class DiagramAnalysisEngineTests : IDisposable
    {
        readonly string FDir = Path.Combine(Path.GetTempPath(), "diagram_" + Guid.NewGuid().ToString("N"));

        public DiagramAnalysisEngineTests()
        {
            Directory.CreateDirectory(FDir);
        }

        public void Dispose()
        {
            // An IOException while deleting is ignored so cleanup cannot fail the test.
            try { Directory.Delete(FDir, true); } catch (IOException) { }
        }

        // An accounts database with a year 2023 of three monthly periods, accounts 3010, 3011 and 4010, the entries given.
        TAccountsDatabase NewDb()
        {
            TAccountsDatabase Db = new TAccountsDatabase(null, new AMNotifierUnit.TAMNotifier(), "", 1053, TAMDbType.adtSQLite);
            Db.CreateDatabase(Path.Combine(FDir, "diagram.db"));
            Db.OpenDatabase(true, "");
            Db.ExecuteNonQueryCommand("INSERT INTO FinancialYears (UniqueId, BeginDate, EndDate) VALUES (1, ?, ?)", new DateTime(2023, 1, 1), new DateTime(2023, 12, 31));
            for (int M = 1; M <= 3; M++)
                Db.ExecuteNonQueryCommand("INSERT INTO Periods VALUES (?, 1, ?, ?, ?)", 10 + M, M - 1, new DateTime(2023, M, 1), new DateTime(2023, M, DateTime.DaysInMonth(2023, M)));
            Db.ExecuteNonQueryCommand("INSERT INTO Accounts VALUES (1, '3010', 'Sales', 1, 0)");
            Db.ExecuteNonQueryCommand("INSERT INTO Accounts VALUES (2, '3011', 'Sales export', 1, 0)");
            Db.ExecuteNonQueryCommand("INSERT INTO Accounts VALUES (3, '4010', 'Goods', 1, 0)");
            Db.ExecuteNonQueryCommand("INSERT INTO Journals VALUES (1, 'A')");
            return Db;
        }

        static void AddEntry(TAccountsDatabase Db, int Id, int Month, int AccountId, decimal Amount)
        {
            DateTime Date = new DateTime(2023, Month, 10);
            // The journal entry and its ledger line share the id; the ledger line books the amount
            // on the account as Currency.
            Db.ExecuteNonQueryCommand("INSERT INTO JournalEntries VALUES (?, ?, 1, 0, ?, '', 'x', ?, ?, '', 0)", Id, 10 + Month, Id.ToString(), Date, Date);
            Db.ExecuteNonQueryCommand("INSERT INTO LedgerEntries VALUES (?, 1, ?, ?, 'x', ?, ?, '', 0, 0)", Id, Id, AccountId, Date, (Currency)Amount);
        }

        static decimal[] Values(IPeriodValues List)
        {
            decimal[] Result = new decimal[List.GetCount()];
            for (int I = 0; I < Result.Length; I++)
                Result[I] = List.GetItem(I).GetValue();
            return Result;
        }

        [Fact]
        public void TheAccountsSumsAndDifferencesRunFromTheirFirstPeriodWithEntries()
        {
            TAccountsDatabase Db = NewDb();
            // Nothing on the sales accounts in January; 4010 has an entry there, but it is not in the list.
            AddEntry(Db, 100, 1, 3, 999m);
            AddEntry(Db, 101, 2, 1, -100m);
            AddEntry(Db, 102, 2, 2, -50m);
            AddEntry(Db, 103, 3, 1, -120m);
            InMemoryAccountsManager Manager = new InMemoryAccountsManager();
            Manager.Db = Db;
            try
            {
                // The entry on account 4010 in the first period is ignored because 4010 is not in
                // the list, so the first period found is the second one.
                TDateTime First = TDiagramAnalysEngine.GetFirstPeriod(Manager, "3010,3011");
                Assert.Equal(new DateTime(2023, 2, 1), (DateTime)First);
                // The second period holds -100 and -50, giving -150; the third holds -120.
                Assert.Equal(new decimal[] { -150m, -120m }, Values(TDiagramAnalysEngine.GetDataObjetsTotal(Manager, "3010,3011", First)));
                // Each period against the one before it; the first against nothing.
                Assert.Equal(new decimal[] { -150m, 30m }, Values(TDiagramAnalysEngine.GetDataObjetsDifference(Manager, "3010,3011", First)));
                // Accounts without entries have no first period.
                Assert.Equal(0.0, (double)TDiagramAnalysEngine.GetFirstPeriod(Manager, "9999"));
            }
            finally
            {
                // The database is disposed in finally so its file can be deleted in Dispose.
                Db.Dispose();
            }
        }
    }
}
