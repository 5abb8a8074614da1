/*
 * Runs the sve utilities on a new SQLite database made for each test. The constructor adds the
 * extra columns they read and write. It then inserts one 2023 year split into two half-year
 * periods, plus two accounts, all by raw SQL with fixed unique ids that the tests refer to.
 */
using System;
using System.IO;
using AccountsDbUnit;
using AMConstantsUnit;
using AMUtilities_sveUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class AMUtilities_sveTests : IDisposable
    {
        /// <summary>
        /// A GUID-named folder under the temp path, so each test instance gets its own database
        /// file.
        /// </summary>
        readonly string FDir = Path.Combine(Path.GetTempPath(), "amsve_" + Guid.NewGuid().ToString("N"));
        readonly TAccountsDatabase FDb;

        public AMUtilities_sveTests()
        {
            Directory.CreateDirectory(FDir);
            FDb = new TAccountsDatabase(null, new AMNotifierUnit.TAMNotifier(), "", 1053, TAMDbType.adtSQLite);
            FDb.CreateDatabase(Path.Combine(FDir, "sve.db"));
            FDb.OpenDatabase(true, "");
            // The columns the Swedish profile's extended description adds.
            FDb.ExecuteNonQueryCommand("ALTER TABLE Balances ADD COLUMN SRUCode1 int");
            FDb.ExecuteNonQueryCommand("ALTER TABLE Balances ADD COLUMN SRUCode2 int");
            FDb.ExecuteNonQueryCommand("ALTER TABLE Balances ADD COLUMN SRUCode3 int");
            FDb.ExecuteNonQueryCommand("ALTER TABLE LedgerEntries ADD COLUMN Comment varchar(500)");
            // Year 1 and its periods 11 and 12, numbered 0 and 1, are inserted directly so their
            // ids are known.
            FDb.ExecuteNonQueryCommand("INSERT INTO FinancialYears VALUES (1, ?, ?)", new DateTime(2023, 1, 1), new DateTime(2023, 12, 31));
            FDb.ExecuteNonQueryCommand("INSERT INTO Periods VALUES (11, 1, 0, ?, ?)", new DateTime(2023, 1, 1), new DateTime(2023, 6, 30));
            FDb.ExecuteNonQueryCommand("INSERT INTO Periods VALUES (12, 1, 1, ?, ?)", new DateTime(2023, 7, 1), new DateTime(2023, 12, 31));
            FDb.ExecuteNonQueryCommand("INSERT INTO Accounts VALUES (1, '1910', 'Kassa', 0, 0)");
            FDb.ExecuteNonQueryCommand("INSERT INTO Accounts VALUES (2, '2440', 'Leverantörsskulder', 0, 0)");
        }

        public void Dispose()
        {
            // Disposed before the folder is deleted, since the database file lies inside it; a
            // failed delete is ignored.
            FDb.Dispose();
            try { Directory.Delete(FDir, true); } catch (IOException) { }
        }

        [Fact]
        public void SruCodesAreSetOnTheYearsBalance()
        {
            // Account 1 already has balance 5 in year 1, with an opening balance of 100.
            FDb.ExecuteNonQueryCommand("INSERT INTO Balances (UniqueId, FinancialYearUniqueId, AccountUniqueId, OpeningBalance, NumberOfPeriods) VALUES (5, 1, 1, 100, 2)");
            // Runs after the raw insert; the test expects the next new balance to get id 6, one
            // past this row.
            HighestUsedUniqueIdsUnit.THighestUsedUniqueIds.ConvertBalancesUniqueId(FDb.AmDb);
            // The three codes after the year go to the code columns in order. SRUCode2 gets 7202,
            // and the existing opening balance stays at 100.
            TAMUtilities_sve.SetSruCodes_(FDb, null, 1, 1, 7201, 7202, 0);
            Assert.Equal(7202, FDb.ExecuteIntScalar("SELECT SRUCode2 FROM Balances WHERE UniqueId = 5"));
            Assert.Equal(100, FDb.ExecuteIntScalar("SELECT OpeningBalance FROM Balances WHERE UniqueId = 5"));
            // An account without a balance in the year gets one, with the next balance unique id.
            TAMUtilities_sve.SetSruCodes_(FDb, null, 2, 1, 7301, 0, 0);
            Assert.Equal(6, FDb.ExecuteIntScalar("SELECT UniqueId FROM Balances WHERE AccountUniqueId = 2 AND SRUCode1 = 7301"));
            // The new balance takes the year's two periods.
            Assert.Equal(2, FDb.ExecuteIntScalar("SELECT NumberOfPeriods FROM Balances WHERE UniqueId = 6"));
            // Only the row for account 2 was added; account 1's row was updated in place.
            Assert.Equal(2, FDb.ExecuteIntScalar("SELECT COUNT(*) FROM Balances"));
        }

        [Fact]
        public void LedgerEntryCommentsAreFoundWithinTheDates()
        {
            FDb.ExecuteNonQueryCommand("INSERT INTO Journals VALUES (1, 'A')");
            // The entry lies in period 12, the year's second half, which holds August.
            FDb.ExecuteNonQueryCommand("INSERT INTO JournalEntries VALUES (1, 12, 1, 0, '1', '', 'x', ?, ?, '', 0)", new DateTime(2023, 8, 1), new DateTime(2023, 8, 1));
            FDb.ExecuteNonQueryCommand("INSERT INTO LedgerEntries VALUES (1, 1, 1, 1, 'x', ?, 10, '', 0, 0, '')", new DateTime(2023, 8, 1));
            FDb.ExecuteNonQueryCommand("INSERT INTO LedgerEntries VALUES (2, 2, 1, 2, 'x', ?, -10, '', 0, 0, 'Kontrollera fakturan')", new DateTime(2023, 8, 15));
            Assert.True(TAMUtilities_sve.IsThereLedgerEntryComments_(FDb, new DateTime(2023, 8, 1), new DateTime(2023, 8, 31)));
            // An empty comment is none; the range is inclusive.
            Assert.False(TAMUtilities_sve.IsThereLedgerEntryComments_(FDb, new DateTime(2023, 7, 1), new DateTime(2023, 8, 14)));
            Assert.True(TAMUtilities_sve.IsThereLedgerEntryComments_(FDb, new DateTime(2023, 8, 15), new DateTime(2023, 8, 15)));
        }
    }
}
