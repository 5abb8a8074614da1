/*
 * Checks the 2021_2 and 2024_1 balance-sheet updates. Each update reads a row manager template
 * written as a zip storage file into the document's folder and changes the document's
 * "BalanceSheet" row manager. BalanceSheetDocument sets up storage with one financial year,
 * in-memory accounts and the row manager, then points the template lookup at its own folder. Rows
 * must be added and WriteTemplate called before an update's Execute. RowIds and AccountIds then
 * read back the row order and the accounts resolved into each row's intervals.
 */
using System.IO;
using System.Text;
using AccountRows;
using AccountsManagerInterfaceUnit;
using AuditStorageUnit;
using BaseAppStorageUnit;
using Borland.Delphi;
using MainAccountListUnit;
using UpdateBalanceSheet2021_2Unit;
using UpdateBalanceSheet2024_1Unit;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>A document whose balance sheet row manager is brought up to its row manager template (a storage file).</summary>
    class BalanceSheetDocument : StorageFolder
    {
        public readonly TAuditStorageUnit Storage = new TAuditStorageUnit();
        public readonly InMemoryAccountsManager Accounts = new InMemoryAccountsManager();
        public readonly TDataRowManager BalanceSheet;

        /// <summary>
        /// Each id becomes an account in the in-memory manager, and the account list built on it is
        /// what the row intervals resolve against.
        /// </summary>
        public BalanceSheetDocument(int Year, params string[] AccountIds)
        {
            Storage.FinancialYears.AddFinancialYear(new System.DateTime(Year, 1, 1), new System.DateTime(Year, 12, 31));
            foreach (string Id in AccountIds)
            {
                IAccount Account = Accounts.NewAccount();
                Account.AccountId = Id;
                Accounts.AddOrModifyAccount(Account);
            }
            Storage.AccountRowModelManager.AccountList = new TMainAccountList(Accounts);
            // The template-path handler adds this document's folder, which is where WriteTemplate
            // saves AS.arm.
            Storage.AccountRowModelManager.set_OnGetTemplatePaths((Sender, Paths) => Paths.Add(Dir));
            BalanceSheet = new TDataRowManager(Storage.AccountRowModelManager.AccountList, Storage.AccountRowModelManager);
            BalanceSheet.Id = "BalanceSheet";
        }

        /// <summary>
        /// The row joins BalanceSheet when it is constructed; each interval is added as text and
        /// matched against the account list.
        /// </summary>
        public TDataRow AddRow(string Id, string Caption, params string[] Intervals)
        {
            TDataRow Row = new TDataRow(BalanceSheet);
            Row.Id = Id;
            Row.Caption = Caption;
            foreach (string Interval in Intervals)
                Row.AddAccountInterval(Interval);
            return Row;
        }

        /// <summary>The row manager template "AS.arm" (the document's template) with the rows given as id, caption, interval.</summary>
        public void WriteTemplate(params string[] Rows)
        {
            StringBuilder Data = new StringBuilder("<DataRowManager caption=\"Balansräkning\"><DataRows>");
            // Rows come in triples of id, caption and interval, so their count must be a multiple
            // of three. An empty interval writes no AccountInterval element, which gives a row
            // with no intervals.
            for (int I = 0; I < Rows.Length; I += 3)
                Data.Append("<DataRow id=\"" + Rows[I] + "\" caption=\"" + Rows[I + 1] + "\"><AccountIntervals>" +
                    (Rows[I + 2] == "" ? "" : "<AccountInterval>" + Rows[I + 2] + "</AccountInterval>") + "</AccountIntervals></DataRow>");
            Data.Append("</DataRows></DataRowManager>");
            using (Ionic.Zip.ZipFile Zip = new Ionic.Zip.ZipFile())
            {
                // The index entry maps the account row manager with id "BalanceSheet" to the
                // data/0 entry that holds the rows.
                Zip.AddEntry("index.xml", Index("<entry type=\"AccountRowModelManager\"><entry type=\"account\" id=\"BalanceSheet\" data=\"data/0\"/></entry>"), Encoding.UTF8);
                Zip.AddEntry("data/0", Data.ToString(), Encoding.UTF8);
                Zip.Save(Path.Combine(Dir, "AS.arm"));
            }
            // The metadata names the template, so the update finds AS.arm among the template
            // paths.
            Storage.SetMetadataValue(TReMetaData.mdAccountsManagerTemplateName, "AS.arm");
        }

        public string[] RowIds()
        {
            var Ids = new System.Collections.Generic.List<string>();
            // GetNextRow(null) returns the first row; the loop then follows each row's successor,
            // so the ids come out in the manager's order.
            for (RowUnit.TRow Row = BalanceSheet.GetNextRow(null); Row != null; Row = Row.GetNextRow())
                Ids.Add(((TDataRow)Row).Id);
            return Ids.ToArray();
        }

        public static string[] AccountIds(TDataRow Row)
        {
            // Accounts are listed interval by interval, in the order each interval holds them.
            var Ids = new System.Collections.Generic.List<string>();
            for (int I = 0; I < Row.AccountIntervals.Count; I++)
                for (int J = 0; J < Row.AccountIntervals[I].RowAccountList.Count; J++)
                    Ids.Add(Row.AccountIntervals[I].RowAccountList[J].AccountId);
            return Ids.ToArray();
        }
    }

    public class UpdateBalanceSheetTests
    {
        /// <summary>
        /// Row ids shared by the document's rows and the template's rows, so rows can be matched by
        /// id.
        /// </summary>
        const string NewRow = "{092823C5-2D81-471C-AC7D-BABCCCD49234}";
        const string NewRowShort = "{66E89D90-03FB-4CC6-A6B4-8487597FB9F6}";
        const string Changed = "{77E19712-0912-45A7-ACA6-9521824C6C68}";
        const string ChangedShort = "{BD4D13D1-8BBD-4054-9C0B-C021FF581FE9}";

        public UpdateBalanceSheetTests()
        {
            // the document's accounts database needs the worker-thread feature, which the start registers
            AccountsManagerWorkerThreadUnit.TAccountsManagerWorkerThreadFeatureMock.RegisterInUnity(false);
        }

        [Fact]
        public void The2021_2UpdateAddsTheTemplatesNewRowsAndCaptionsOnceAndOnlyFrom2021()
        {
            using (BalanceSheetDocument D = new BalanceSheetDocument(2021, "2081", "2087"))
            {
                D.AddRow("A", "Aktiekapital", "2081");
                D.AddRow(Changed, "Fritt eget kapital");
                D.AddRow(ChangedShort, "Fritt eget kapital (kort)");
                D.WriteTemplate("A", "Aktiekapital", "2081", NewRow, "Insatsemission", "2087", Changed, "Balanserat resultat", "",
                    NewRowShort, "Insatsemission (kort)", "2087", ChangedShort, "Balanserat resultat (kort)", "");

                // The first run must add both new rows, placed before the rows whose captions
                // change, and take the template's captions.
                TUpdateBalanceSheet2021_2.Execute(D.Storage, D.BalanceSheet);

                Assert.Equal(new[] { "A", NewRow, Changed, NewRowShort, ChangedShort }, D.RowIds());
                Assert.Equal("Balanserat resultat", D.BalanceSheet.FindRow(Changed).Caption);
                Assert.Equal("Balanserat resultat (kort)", D.BalanceSheet.FindRow(ChangedShort).Caption);
                // Account 2087 is booked already: the new rows come without their intervals, so it stays where it is.
                Assert.Equal(0, ((TDataRow)D.BalanceSheet.FindRow(NewRow)).AccountIntervals.Count);

                // Once the new rows stand, a second update changes nothing.
                D.BalanceSheet.FindRow(Changed).Caption = "Eget";
                // The caption was changed by hand before this second run; keeping "Eget" shows the
                // update does not run again.
                TUpdateBalanceSheet2021_2.Execute(D.Storage, D.BalanceSheet);
                Assert.Equal("Eget", D.BalanceSheet.FindRow(Changed).Caption);
            }
            // The second document has no account 2087, so the template's interval 2080-2089
            // resolves to 2081 alone.
            using (BalanceSheetDocument D = new BalanceSheetDocument(2021, "2081"))
            {
                D.AddRow(Changed, "Fritt eget kapital");
                D.WriteTemplate(NewRow, "Insatsemission", "2080-2089");
                TUpdateBalanceSheet2021_2.Execute(D.Storage, D.BalanceSheet);
                // Without account 2087 the new row keeps the template's interval and holds the accounts in it.
                Assert.Equal(new[] { "2081" }, BalanceSheetDocument.AccountIds((TDataRow)D.BalanceSheet.FindRow(NewRow)));
            }
            // For a 2020 year, no rows are added and no captions change.
            using (BalanceSheetDocument D = new BalanceSheetDocument(2020))
            {
                D.AddRow(Changed, "Fritt eget kapital");
                D.WriteTemplate(NewRow, "Insatsemission", "", Changed, "Balanserat resultat", "");
                TUpdateBalanceSheet2021_2.Execute(D.Storage, D.BalanceSheet);
                Assert.Equal(new[] { Changed }, D.RowIds());
                Assert.Equal("Fritt eget kapital", D.BalanceSheet.FindRow(Changed).Caption);
            }
        }

        [Fact]
        public void The2024_1UpdateMovesTheChartsAccountsFromTheOldRowToTheChangedRow()
        {
            const string OldRow = "{D73C89AC-1396-42E6-8050-9D3B8901D683}";
            const string NewRow2024 = "{651A558F-B997-41B0-8D07-E43FE7FD6852}";
            const string ChangedRow = "{E54832C6-DC11-408C-9ADD-1E3D54761C13}";
            using (BalanceSheetDocument D = new BalanceSheetDocument(2024, "2211", "2213", "2215", "2513"))
            {
                // Accounts 2211, 2213 and 2215 fall in 2210-2219, and 2513 is named on its own.
                // The template holds only the new 2024 row.
                TDataRow Old = D.AddRow(OldRow, "Periodiseringsfonder", "2210-2219", "2513");
                TDataRow Target = D.AddRow(ChangedRow, "Avsättningar");
                D.WriteTemplate(NewRow2024, "Periodiseringsfonder", "");

                TUpdateBalanceSheet2024_1.Execute(D.Storage, D.BalanceSheet);

                // Only 2213 and 2215 move to the changed row; 2211 and 2513 stay on the old row.
                Assert.Equal(new[] { "2211", "2513" }, BalanceSheetDocument.AccountIds(Old));
                Assert.Equal(new[] { "2213", "2215" }, BalanceSheetDocument.AccountIds(Target));
            }
        }
    }
}
