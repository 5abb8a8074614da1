/*
 * Tests TCSVTextDataTransferManager.ImportCSVData on a new TAuditStorageUnit. The test creates two
 * financial years and one existing account, then writes a semicolon-separated table with a header
 * line. After the import it reads back account names and the later year's opening and closing
 * balances. The worker-thread feature mock is registered in Unity for each test. The collection
 * attribute keeps this class from running in parallel with other classes of the same collection.
 */
using System;
using System.IO;
using AccountsManagerInterfaceUnit;
using AccountsManagerWorkerThreadUnit;
using AuditStorageUnit;
using CSVTextDataTransferManagerUnit;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>The CSV transfer table (ImportCSVTextDataCommand's file) imported into the document's accounts database.</summary>
    [Collection("AccountsWorkerThreadFeature")]
    public class CSVTextDataTransferTests : IDisposable
    {
        readonly string Dir = Path.Combine(Path.GetTempPath(), "csvtransfer" + Guid.NewGuid().ToString("N"));

        public CSVTextDataTransferTests()
        {
            Directory.CreateDirectory(Dir);
            TAccountsManagerWorkerThreadFeatureMock.RegisterInUnity(true);
        }

        public void Dispose()
        {
            TAccountsManagerWorkerThreadFeatureMock.RegisterInUnity(false);
            // An IOException, such as a file still held open, is ignored so that cleanup doesn't
            // fail the test.
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }

        [Fact]
        public void TheTablesAccountsAndBalancesAreReadBackFromTheAccountsDatabase()
        {
            TAuditStorageUnit Document = new TAuditStorageUnit();
            IAccountsManager AM = Document.AccountsManager;
            try
            {
                AM.AddOrModifyFinancialYear(AM.NewFinancialYear(new DateTime(2023, 1, 1), new DateTime(2023, 12, 31)));
                IFinancialYear Year = AM.NewFinancialYear(new DateTime(2024, 1, 1), new DateTime(2024, 12, 31));
                // Balances are read from this later year, the one the import fills.
                AM.AddOrModifyFinancialYear(Year);
                IAccount Existing = AM.NewAccount();
                Existing.AccountId = "1910";
                Existing.SetAccountName("Gammalt namn");
                AM.AddOrModifyAccount(Existing);
                string FileName = Path.Combine(Dir, "TransferTable.csv");
                // "1 250,50" uses a space for thousands and a comma for decimals and reads as
                // 1250.50. The 2440 line has "x" as a balance.
                File.WriteAllLines(FileName, new[] { "Konto;Namn;IB;UB", "1910;Kassa;1 250,50;980,25", "3010;Försäljning;0;-12000", "2440;Leverantörsskulder;x;1" });

                Assert.True(TCSVTextDataTransferManager.ImportCSVData(Document, FileName));

                IAccount Cash = AM.GetAccount("1910");
                Assert.Equal("Kassa", Cash.GetAccountName());
                // The import updates the existing account in place: same UniqueId, new name.
                Assert.Equal(Existing.UniqueId, Cash.UniqueId);
                IBalance Balance = AM.GetFinancialYearBalance(Cash.UniqueId, Year.GetUniqueId());
                Assert.Equal(1250.50m, (decimal)Balance.GetOpening());
                Assert.Equal(980.25m, (decimal)Balance.GetClosing());
                Assert.Equal(-12000m, (decimal)AM.GetFinancialYearBalance(AM.GetAccount("3010").UniqueId, Year.GetUniqueId()).GetClosing());
                // a line whose balances are no numbers is skipped
                Assert.Null(AM.GetAccount("2440"));
            }
            finally
            {
                // The database is closed in finally, even when an assertion fails.
                AM.CloseDB();
            }
        }
    }
}
