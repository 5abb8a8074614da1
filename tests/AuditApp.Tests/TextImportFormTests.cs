/*
 * Each test runs the modal import form for real. Run writes the text to a file in a temporary
 * folder and hooks the screen's active-form change: when the import form becomes active, its open
 * dialog is swapped for one that returns that file and the open button is clicked before the
 * test's own steps run. If a financial year form comes up instead, the handler clicks OK or Cancel
 * according to AddYear. The handler is removed in finally, so a failing test leaves no hook behind
 * for the next one. The constructor builds a storage unit with one financial year and an in-memory
 * accounts manager that the assertions read back.
 */
using System;
using System.IO;
using Borland.Vcl;
using FinancialYearsManagerUnit;
using PelviZo;
using TextImportFormUnit;
using UpdateFinancialYearFormUnit;
using Xunit;
using Am = AccountsManagerInterfaceUnit;

namespace AuditApp.Tests
{
    /// <summary>
    /// The text import form (003): a separated text file of accounts and amounts is read into list view columns, each column is
    /// mapped to an account field or a year's closing balance, and the import writes accounts and balances to the storage
    /// unit's accounts manager. The user is played on the forms as they become active.
    /// </summary>
    public class TextImportFormTests : IDisposable
    {
        /// <summary>
        /// Execute shows no window, sets FileName to the given file and reports success, so the
        /// form opens that file as if the user had chosen it.
        /// </summary>
        class FileDialog : TOpenDialog
        {
            readonly string File;
            public FileDialog(string AFile) : base(null) { File = AFile; }
            public override bool Execute() { FileName = File; return true; }
        }

        readonly TMEPStorageUnit StorageUnit = new TMEPStorageUnit();
        readonly TFinancialYearsManager Years;
        readonly InMemoryAccountsManager AM;
        /// <summary>
        /// Read by Run's handler when a financial year form shows: true clicks OK, false clicks
        /// Cancel. Only the last test sets it to false.
        /// </summary>
        bool AddYear = true;
        readonly string Dir = Path.Combine(Path.GetTempPath(), "textimport" + Guid.NewGuid().ToString("N"));

        public TextImportFormTests()
        {
            Directory.CreateDirectory(Dir);
            // Both managers are inserted into the storage unit, so the form reaches them through
            // the unit passed to ShowDlg; the years manager gets its one year before the form
            // opens.
            Years = (TFinancialYearsManager)StorageUnit.InsertModelManager(typeof(TFinancialYearsManager));
            Years.AddFinancialYear(new DateTime(2025, 1, 1), new DateTime(2025, 12, 31));
            AM = (InMemoryAccountsManager)StorageUnit.InsertModelManager(typeof(InMemoryAccountsManager));
        }

        public void Dispose()
        {
            Directory.Delete(Dir, true);
        }

        /// <summary>Shows the form for a file holding Text; User plays on the form once the file is open. True when the form ends with OK.</summary>
        bool Run(string Text, Action<TTextImportForm> User)
        {
            string File = Path.Combine(Dir, "saldo.txt");
            System.IO.File.WriteAllText(File, Text);
            TNotifyEvent Handler = delegate
            {
                TCustomForm Form = Borland.Vcl.Units.Forms.Screen.ActiveForm;
                if (Form is TTextImportForm)
                {
                    TTextImportForm ImportForm = (TTextImportForm)Form;
                    ImportForm.OpenDialog = new FileDialog(File);
                    ImportForm.OpenButton.Click();
                    User(ImportForm);
                }
                else if (Form is TUpdateFinancialYearForm)
                    (AddYear ? ((TUpdateFinancialYearForm)Form).OkButton : ((TUpdateFinancialYearForm)Form).CancelButton).Click();
            };
            Borland.Vcl.Units.Forms.Screen.OnActiveFormChange += Handler;
            try
            {
                string FileName;
                bool Result = TTextImportForm.ShowDlg(StorageUnit, Dir, out FileName);
                // When the form ends with OK, the out file name is the imported file; in any other
                // case it must be empty.
                Assert.Equal(Result ? File : "", FileName);
                return Result;
            }
            finally
            {
                Borland.Vcl.Units.Forms.Screen.OnActiveFormChange -= Handler;
            }
        }

        [Fact]
        public void ImportsAccountsAndClosingBalancesFromASeparatedTextFile()
        {
            bool Ok = Run("1920;Bank;1234,50\r\n3010;Salg;-500,00\r\n0100;Kasse;10,00\r\n", Form =>
            {
                Assert.Equal(3, Form.ListView.Columns.Count);
                Assert.Equal("Kontonr", Form.ListView.Columns.get_Items(0).Caption);
                Assert.Equal("Kontonavn", Form.ListView.Columns.get_Items(1).Caption);
                // The third row's account 0100 is shown as 100 with its leading zero dropped, and
                // its balance is later looked up under 100.
                Assert.Equal("100", Form.ListView.Items[2].Caption);
                Assert.True(Form.ImportButton.Enabled);
                Form.ImportButton.Click();
            });

            Assert.True(Ok);
            Assert.Equal(3, AM.Accounts.Count);
            Assert.Equal("Bank", AM.FindAccount("1920").Name);
            // 3010 gets the income statement type, while 1920 is left with none.
            Assert.Equal(Am.TAccountType.atNone, AM.FindAccount("1920").Type);
            Assert.Equal(Am.TAccountType.atIncomeStatement, AM.FindAccount("3010").Type);
            Assert.Equal(1234.50m, (decimal)AM.ClosingOf("1920", 0));
            Assert.Equal(-500m, (decimal)AM.ClosingOf("3010", 0));
            Assert.Equal(10m, (decimal)AM.ClosingOf("100", 0));
            Assert.True(StorageUnit.GetAnythingChanged());
            // No observers are left stopped once the import is done.
            Assert.Equal(0, AM.ObserversStopped);
        }

        [Fact]
        public void AmountsKeepTheirSignsThousandMarksAndTheFilesDecimalMark()
        {
            // In 1.234,50 the point is a thousand mark; (120,00) and 120- are both read as minus
            // 120.
            Run("1920;Bank;1.234,50\r\n1930;Giro;(120,00)\r\n2440;Leverandør;120-\r\n", Form => Form.ImportButton.Click());
            Assert.Equal(1234.50m, (decimal)AM.ClosingOf("1920", 0));
            Assert.Equal(-120m, (decimal)AM.ClosingOf("1930", 0));
            Assert.Equal(-120m, (decimal)AM.ClosingOf("2440", 0));

            // A comma-separated file has points for decimals.
            Run("1920,Bank,99.75\r\n", Form =>
            {
                // The form picks the point option by itself for this file, so 99.75 keeps its
                // decimals.
                Assert.True(Form.PunktumRadioButton.Checked);
                Form.ImportButton.Click();
            });
            Assert.Equal(99.75m, (decimal)AM.ClosingOf("1920", 0));
        }

        [Fact]
        public void HeaderLineLeavesTheAmountColumnFreeUntilItIsSkipped()
        {
            bool Ok = Run("Konto;Navn;Saldo\r\n1920;Bank;100,00\r\n", Form =>
            {
                // The header's Saldo cell is not an amount, so the third column stays unmapped,
                // import is disabled and the warnings button appears.
                Assert.Equal("(Ikke importer)", Form.ListView.Columns.get_Items(2).Caption);
                Assert.False(Form.ImportButton.Enabled);
                Assert.True(Form.ShowWarningsButton.Visible);

                // Skipping one line drops the header: the edit follows the up-down control, one
                // row remains and the amount column can be imported again.
                Form.SkipFirstUpDown.Position = 1;
                Assert.Equal("1", Form.SkipFirstEdit.Text);
                Assert.Equal(1, Form.ListView.Items.Count);
                Assert.True(Form.ImportButton.Enabled);
                Form.ImportButton.Click();
            });

            Assert.True(Ok);
            Assert.Single(AM.Accounts);
            Assert.Equal(100m, (decimal)AM.ClosingOf("1920", 0));
        }

        [Fact]
        public void ShortRowsAreDroppedAndARepeatedAccountKeepsItsLastAmount()
        {
            // Sum 100 has fewer cells than the other rows and is dropped; 1920 appears twice and
            // the later 250,00 wins, which leaves two accounts.
            Run("1920;Bank;100,00\r\nSum 100\r\n1920;Bank;250,00\r\n3010;Salg;-5,00\r\n", Form =>
            {
                Assert.True(Form.ShowWarningsButton.Visible);
                Form.ImportButton.Click();
            });

            Assert.Equal(2, AM.Accounts.Count);
            Assert.Equal(250m, (decimal)AM.ClosingOf("1920", 0));
        }

        [Fact]
        public void ColumnMenuMapsAColumnToThePreviousYearAndAMissingYearIsAskedFor()
        {
            bool Ok = Run("1920;Bank;100,00;80,00\r\n", Form =>
            {
                Assert.Equal("(Ikke importer)", Form.ListView.Columns.get_Items(3).Caption);
                Form.ListView.ColumnClick(3);
                // The menu for a column has 13 entries, with the first, (Ikke importer), checked
                // for the unmapped fourth column; entry 4 maps the column to period -1.
                Assert.Equal(13, Form.ImportColumnMenu.Items.Count);
                Assert.True(Form.ImportColumnMenu.Items[0].Checked);
                Form.ImportColumnMenu.Items[4].Click();
                Assert.Equal("Periode -1", Form.ListView.Columns.get_Items(3).Caption);
                Form.ImportButton.Click();
            });

            Assert.True(Ok);
            // The file now needs the year before the existing one. The financial year form asked
            // for it, the handler clicked OK, and the added year starts one year earlier.
            Assert.Equal(2, Years.Count);
            Assert.Equal(new DateTime(2024, 1, 1), (DateTime)Years.get_FinancialYears(1).GetStartDate());
            Assert.Equal(2, AM.Years.Count);
            Assert.Equal(100m, (decimal)AM.ClosingOf("1920", 0));
            Assert.Equal(80m, (decimal)AM.ClosingOf("1920", 1));
        }
    
        [Fact]
        public void ExistingClosingsOfTheYearAreResetAndLedgerEntriesAddToTheFileAmount()
        {
            // Prepared state: the year and the accounts 1910 and 1930 exist; 1930 has a closing of
            // 300, and 1910 has a closing of 80 with ledger entries of 50 and -20.
            AM.AddOrModifyFinancialYear(AM.NewFinancialYear(new DateTime(2025, 1, 1), new DateTime(2025, 12, 31)));
            foreach (string Id in new[] { "1910", "1930" })
            {
                InMemoryAccountsManager.Account Account = (InMemoryAccountsManager.Account)AM.NewAccount();
                Account.AccountId = Id;
                Account.Name = "Konto " + Id;
                AM.AddOrModifyAccount(Account);
            }
            AM.Balances.Find(B => B.AccountId == AM.FindAccount("1930").Id).Closing = 300m;
            InMemoryAccountsManager.Balance Bank = AM.Balances.Find(B => B.AccountId == AM.FindAccount("1910").Id);
            Bank.Closing = 80m;
            Bank.Debit = 50m;
            Bank.Credit = -20m;

            Run("1910;Bank;1000,00\r\n", Form => Form.ImportButton.Click());

            // 1930 is not in the file: its closing is reset. 1910's closing is the file's amount plus its ledger entries.
            Assert.Equal(0m, (decimal)AM.ClosingOf("1930", 0));
            // For 1910, 1000 from the file plus 50 and -20 from the ledger gives 1030; the old
            // closing of 80 is not added.
            Assert.Equal(1030m, (decimal)AM.ClosingOf("1910", 0));
            Assert.Equal("Bank", AM.FindAccount("1910").Name);
            Assert.Single(AM.Years);
        }

        [Fact]
        public void ABlankNameCellKeepsAnExistingAccountsNameAndType()
        {
            InMemoryAccountsManager.Account Account = (InMemoryAccountsManager.Account)AM.NewAccount();
            Account.AccountId = "3010";
            Account.Name = "Salg";
            Account.Type = Am.TAccountType.atBalanceSheet;
            AM.AddOrModifyAccount(Account);

            // The 3010 row has an empty name cell between its separators.
            Run("1920;Bank;100,00\r\n3010;;-500,00\r\n", Form => Form.ImportButton.Click());

            Assert.Equal("Salg", AM.FindAccount("3010").Name);
            Assert.Equal(Am.TAccountType.atBalanceSheet, AM.FindAccount("3010").Type);
            Assert.Equal(-500m, (decimal)AM.ClosingOf("3010", 0));
        }

        [Fact]
        public void ImportStopsWhenTheMissingYearIsNotAdded()
        {
            // The year form is cancelled, so the import adds neither a year nor any accounts, and
            // the form does not end with OK.
            AddYear = false;
            bool Ok = Run("1920;Bank;100,00;80,00\r\n", Form =>
            {
                Form.ListView.ColumnClick(3);
                Form.ImportColumnMenu.Items[4].Click();
                Form.ImportButton.Click();
            });

            Assert.False(Ok);
            Assert.Equal(1, Years.Count);
            Assert.Empty(AM.Accounts);
        }
    }
}
