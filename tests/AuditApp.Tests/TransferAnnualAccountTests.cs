/*
 * Runs the transfer of a closing-of-books file into an audit document. The test builds a real zip
 * archive whose index points at an accounts database written to disk by an accounts manager, at
 * two account row managers and at a basic data export. It then checks that the document takes the
 * file's accounts and years, only the non-consolidated row manager, the template metadata, and the
 * company's name, number and import date. The constructor swaps process-wide state (the config
 * folder, the main form, the worker thread feature, the message interface and a setting), and
 * Dispose puts it back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using AccountRows;
using AccountsManagerInterfaceUnit;
using AccountsManagerUnit;
using AccountsManagerWorkerThreadUnit;
using AMConstantsUnit;
using AMJournalEntryUnit;
using AuditStorageUnit;
using BaseAppStorageUnit;
using CompDataUnit;
using CYVEVIAMessagesUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using TransferAnnualAccountUnit;
using Xunit;

namespace AuditApp.Tests
{
    // The worker thread feature is registered process-wide; the classes that set it run one after the other.
    [Collection("AccountsWorkerThreadFeature")]
    public class TransferAnnualAccountTests : IDisposable
    {
        /// <summary>
        /// Answers every question with yes and records each message text, so a transfer that would
        /// ask or warn still runs and leaves its texts for the final check that none were raised.
        /// </summary>
        class MessageRecorder : CYVEVIAMessagesUnit.Interface.IMEPMessages
        {
            public readonly List<string> Texts = new List<string>();
            public void ErrMsg(TErrMsgKind Kind, int HelpId, string Text, string Caption, string Details) { Texts.Add(Text); }
            public TAskMsgResult AskMsg(int HelpId, string Text, TAskMsgBtn Buttons, string Action) { Texts.Add(Text); return TAskMsgResult.amrYes; }
        }

        readonly StorageFolder FFolder = new StorageFolder();
        readonly MessageRecorder FMessages = new MessageRecorder();
        /// <summary>
        /// The previous main form and config folder are captured at construction so that Dispose
        /// can restore them.
        /// </summary>
        readonly MvMainFormUnit.TMvMainForm FOldMainForm = AuditAppUnit.Units.AuditAppUnit.NewMainForm;
        readonly string FOldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public TransferAnnualAccountTests()
        {
            // the settings file goes to the test's folder, not the user's
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", FFolder.Dir);
            AuditAppUnit.Units.AuditAppUnit.NewMainForm = new MvMainFormUnit.TMvMainForm();
            // A mock worker thread feature is registered for this run and unregistered again in
            // Dispose.
            TAccountsManagerWorkerThreadFeatureMock.RegisterInUnity(true);
            TMEPMessages.SetInterface(FMessages);
            // The MultYearTransfer setting under Paths is written as true into the test's own
            // settings file.
            CYVEVIASettingsUnit.TMEPSettings.GetInstance().WriteBool("Paths", "MultYearTransfer", true, false);
        }

        public void Dispose()
        {
            AuditAppUnit.Units.AuditAppUnit.NewMainForm = FOldMainForm;
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", FOldConfig);
            TMEPMessages.SetInterface(null);
            TAccountsManagerWorkerThreadFeatureMock.RegisterInUnity(false);
            FFolder.Dispose();
        }

        static IAccount AddAccount(IAccountsManager AM, string Id, string Name)
        {
            IAccount Account = AM.NewAccount();
            Account.AccountId = Id;
            Account.SetAccountName(Name);
            AM.AddOrModifyAccount(Account);
            return Account;
        }

        /// <summary>
        /// Each call makes a fresh journal A and one entry with id 1, then two ledger lines of
        /// Amount and -Amount on the debit and credit accounts, so the entry balances to zero.
        /// </summary>
        static void AddEntry(IAccountsManager AM, DateTime Date, IAccount Debit, IAccount Credit, decimal Amount)
        {
            IJournal Journal = AM.NewJournal("A");
            AM.AddOrModifyJournal(Journal);
            IJournalEntry Entry = AM.NewJournalEntry();
            Entry.SetJournalUniqueId(Journal.GetUniqueId());
            Entry.SetJournalEntryId("1");
            ((TJournalEntry)Entry).JournalEntryOriginalId = "1";
            Entry.SetJournalEntryDate(Date);
            AM.AddOrModifyJournalEntry(Entry);
            foreach (KeyValuePair<IAccount, decimal> Line in new[] { new KeyValuePair<IAccount, decimal>(Debit, Amount), new KeyValuePair<IAccount, decimal>(Credit, -Amount) })
            {
                ILedgerEntry LedgerEntry = AM.NewLedgerEntry(Entry);
                LedgerEntry.SetAccountUniqueId(Line.Key.UniqueId);
                LedgerEntry.SetAmount(Line.Value);
                AM.AddOrModifyLedgerEntry(LedgerEntry);
            }
        }

        /// <summary>The annual accounts program's accounts database: two years, the accounts it booked on.</summary>
        byte[] ClosingOfBooksDatabase()
        {
            string File_ = Path.Combine(FFolder.Dir, "closing.db");
            TAccountsManager Manager = new TAccountsManager();
            IAccountsManager AM = Manager;
            // The same 1053 is given as the LCID in the archive's index.
            AM.Init(File_, true, 1053, TAMDbType.adtSQLite);
            AM.AddOrModifyFinancialYear(AM.NewFinancialYear(new DateTime(2023, 1, 1), new DateTime(2023, 12, 31)));
            AM.AddOrModifyFinancialYear(AM.NewFinancialYear(new DateTime(2024, 1, 1), new DateTime(2024, 12, 31)));
            AddEntry(AM, new DateTime(2024, 6, 1), AddAccount(AM, "1910", "Kassa"), AddAccount(AM, "2081", "Aktiekapital"), 50000m);
            Manager.Dispose();
            return File.ReadAllBytes(File_);
        }

        /// <summary>
        /// Rows come in triples of id, caption and account interval, so six strings make two
        /// DataRow elements; a length not divisible by three would read past the end of the array.
        /// </summary>
        static string RowManager(params string[] Rows)
        {
            // Every row manager carries the same template metadata, name AB.arm and description
            // Aktiebolag, which the document is expected to copy.
            StringBuilder Data = new StringBuilder("<DataRowManager caption=\"Balansräkning\">" +
                "<template-metadata kind=\"2\" name=\"AB.arm\" description=\"Aktiebolag\" template-type=\"\" law-of=\"\" app-version=\"\" creation-date=\"2024-01-01\" state=\"0\"/><DataRows>");
            for (int I = 0; I < Rows.Length; I += 3)
                Data.Append("<DataRow id=\"" + Rows[I] + "\" caption=\"" + Rows[I + 1] + "\"><AccountIntervals><AccountInterval>" + Rows[I + 2] + "</AccountInterval></AccountIntervals></DataRow>");
            return Data.Append("</DataRows></DataRowManager>").ToString();
        }

        [Fact]
        public void AClosingOfBooksFilesAccountsRowGroupingsAndBasicDataComeIntoTheDocument()
        {
            // The document: this year's fundamental data and accounts already booked on (so its accounts are replaced by
            // the closing of books' own database).
            TAuditStorageUnit Document = new TAuditStorageUnit();
            // The document's model tree gets a root, a years model with a current year, and an
            // executed fundamental data form item whose model holds the import date read at the
            // end.
            Document.ModelManager.Model = new TMd("root");
            TMd Years = Document.ModelManager.Model.AddModel(new TMd("years"), false);
            Years.AddModel(new TMd("current"), false);
            ((TMvFormItemMd)Document.GetTreeModel(true).AddModel(new TMvFormItemMd("TMvFundamentalDataModel", "fundamental data", "Grunddata", 3, "{6AC1E4B7-9A1F-4F57-8B8A-2D2D1E7B9C11}", false, false, TItemType.itFormWithAddress, true, TVisible.vsAlways), false)).Execute();
            Document.FinancialYears.AddFinancialYear(new DateTime(2024, 1, 1), new DateTime(2024, 12, 31));
            IAccountsManager AM = Document.AccountsManager;
            AM.AddOrModifyFinancialYear(AM.NewFinancialYear(new DateTime(2024, 1, 1), new DateTime(2024, 12, 31)));
            AddEntry(AM, new DateTime(2024, 3, 1), AddAccount(AM, "1510", "Kundfordringar"), AddAccount(AM, "3010", "Försäljning"), 10m);

            string ClosingOfBooks = Path.Combine(FFolder.Dir, "ALFA.BKS");
            using (Ionic.Zip.ZipFile Zip = new Ionic.Zip.ZipFile())
            {
                // The index names four entries: the accounts package at data/0, the row managers
                // BalanceSheet and ConsolidateBalanceSheet at data/1 and data/2, and the basic
                // data export at data/3.
                Zip.AddEntry("index.xml", StorageFolder.Index(
                    "<entry type=\"accounts-manager-package\" data=\"data/0\"><LCID>1053</LCID></entry>" +
                    "<entry type=\"AccountRowModelManager\"><entry type=\"account\" id=\"BalanceSheet\" data=\"data/1\"/>" +
                    "<entry type=\"account\" id=\"ConsolidateBalanceSheet\" data=\"data/2\"/></entry>" +
                    "<entry type=\"BasExport\" data=\"data/3\"/>"), Encoding.UTF8);
                Zip.AddEntry("data/0", ClosingOfBooksDatabase());
                Zip.AddEntry("data/1", RowManager("{A1}", "Kassa och bank", "1900-1999", "{A2}", "Eget kapital", "2080-2089"), Encoding.UTF8);
                Zip.AddEntry("data/2", RowManager("{B1}", "Koncernens kassa", "1900-1999"), Encoding.UTF8);
                Zip.AddEntry("data/3", "<BasExport><field id=\"firmname-edit\">Alfa AB</field><field id=\"corporate-idno-edit\">556000-0000</field></BasExport>", Encoding.UTF8);
                Zip.Save(ClosingOfBooks);
            }

            TTransferAnnualAccount.TransferDataFromAnnualAccountProgram(Document, ClosingOfBooks, "", true, true, false, true, true);

            Assert.Equal("Kassa", Document.AccountsManager.GetAccount("1910").AccountName);
            // 1510 existed only in the document, so its absence shows that the accounts were
            // replaced rather than merged.
            Assert.Null(Document.AccountsManager.GetAccount("1510"));
            // The file's database has two years, so the document gains the earlier one as its
            // second year, which ends where the document's own year begins.
            Assert.Equal(2, Document.FinancialYears.Count);
            Assert.Equal(new DateTime(2023, 12, 31), (DateTime)Document.FinancialYears.get_FinancialYears(1).GetEndDate());

            // Only the document's own row managers come in (no consolidation), their rows holding the new accounts.
            Assert.Equal(1, Document.AccountRowModelManager.ModelsCount);
            TDataRowManager BalanceSheet = (TDataRowManager)Document.AccountRowModelManager.FindRowManager("BalanceSheet");
            // 1910 lies in 1900-1999 and lands in row {A1}; 2081 lies in 2080-2089 and lands in
            // {A2}.
            Assert.Equal(new[] { "1910" }, BalanceSheetDocument.AccountIds((TDataRow)BalanceSheet.FindRow("{A1}")));
            Assert.Equal(new[] { "2081" }, BalanceSheetDocument.AccountIds((TDataRow)BalanceSheet.FindRow("{A2}")));
            Assert.Equal("AB.arm", Document.GetMetadataValue(TReMetaData.mdAccountsManagerTemplateName));
            Assert.Equal("Aktiebolag", Document.GetMetadataValue(TReMetaData.mdAccountsManagerDescription));

            Assert.Equal("Alfa AB", TCompData.GetFirmName(Document));
            Assert.Equal("556000-0000", TCompData.GetCompanyIdNo(Document));
            // The import date field is set to the day of the transfer.
            Assert.Equal(DateTime.Today, (DateTime)((TDateMd)Document.ModelManager.GetModelWithAddress("/root/years[1]/fundamentaldata/fundamental data/closing-acc-accmanager-date-of-file-import-dateedit")).Value);
            Assert.Empty(FMessages.Texts);
        }
    }
}
