/*
 * Tests TSieReader, which reads the SIE text file named by SieFileName into a TSieModel and
 * reports problems as typed messages. Most tests write a UTF-8 file with a byte order mark to a
 * unique temporary path, read it, and check both the model and the warnings and critical errors.
 * The cases cover where a full file's records land and how they are linked, object lists, encoding
 * choice, and how unknown tags, missing years or accounts, bad amounts, unbalanced vouchers,
 * unexpected SIE types and broken voucher structure are reported while reading goes on.
 */
using System;
using System.IO;
using System.Text;
using SieModelJournalEntryUnit;
using SieModelPart2Unit;
using SieModelUnit;
using SieReaderMessagesUnit;
using SieReaderTypesUnit;
using SieReaderUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class SieReaderTests
    {
        const string Head =
            "#FLAGGA 0\r\n#SIETYP 4\r\n#RAR 0 20230101 20231231\r\n#RAR -1 20220101 20221231\r\n" +
            "#KONTO 1910 \"Kassa\"\r\n#KONTO 3010 \"Försäljning\"\r\n";

        /// <summary>
        /// A null model goes in by reference and the reader supplies one. The file is deleted in
        /// finally even if Read throws. The default Expected of 0 gives no type error for these
        /// type 4 files.
        /// </summary>
        static TSieModel Read(string Text, out TSieReaderMessages Messages, TSetOfSieTypes Expected = 0)
        {
            string FileName = Path.Combine(Path.GetTempPath(), "sie" + Guid.NewGuid().ToString("N") + ".se");
            File.WriteAllText(FileName, Text, new UTF8Encoding(true));
            try
            {
                TSieReader Reader = new TSieReader();
                Reader.SieFileName = FileName;
                Reader.ExpectedSieTypes = Expected;
                TSieModel Model = null;
                Reader.Read(ref Model, out Messages);
                return Model;
            }
            finally
            {
                File.Delete(FileName);
            }
        }

        /// <summary>
        /// Keeps the texts of one message type in item-id order, so a test can index the critical
        /// errors in the order they were raised.
        /// </summary>
        static string[] MessagesOf(TSieReaderMessages Messages, TSieMessageType Type)
        {
            var Result = new System.Collections.Generic.List<string>();
            for (int I = 0; I < Messages.MessageCount; I++)
                if (Messages.MessageTypeByMessageItemId(I) == Type)
                    Result.Add(Messages.MessageTextByMessageItemId(I));
            return Result.ToArray();
        }

        [Fact]
        public void Read_fills_the_model_with_company_accounts_years_balances_and_vouchers()
        {
            TSieReaderMessages Messages;
            // The file declares #FORMAT PC8 but is written as UTF-8 with a byte order mark, and
            // the ö in the program name still reads back intact, so the mark takes precedence over
            // the declared format.
            TSieModel Model = Read(
                "#FLAGGA 0\r\n#PROGRAM \"Bokföring X\" 2.1\r\n#FORMAT PC8\r\n#GEN 20240115 Anna\r\n#SIETYP 4\r\n" +
                "#FNAMN \"Exempel AB\"\r\n#ORGNR 556677-8899\r\n#ADRESS \"Anna A\" \"Gatan 1\" \"123 45 Staden\" 08-123\r\n#BKOD 62010\r\n" +
                "#RAR 0 20230101 20231231\r\n#RAR -1 20220101 20221231\r\n" +
                "#DIM 1 \"Kostnadsställe\"\r\n#OBJEKT 1 100 \"Lager\"\r\n#KONTO 1910 \"Kassa\"\r\n#KTYP 1910 T\r\n#SRU 1910 7281\r\n#KONTO 3010 \"Försäljning\"\r\n#KTYP 3010 I\r\n" +
                "#IB 0 1910 1500.50\r\n#UB -1 1910 1500.50\r\n#UB 0 1910 2500.50\r\n#RES 0 3010 -1000.00\r\n" +
                "#PSALDO 0 202301 3010 {} -1000.00\r\n#PSALDO 0 202301 3010 {1 \"100\"} -400.00\r\n" +
                "#VER A 1 20230105 \"Kontant försäljning\" 20230106\r\n{\r\n#TRANS 1910 {} 1000.00\r\n#TRANS 3010 {} -1000.00 20230105 \"Sålt \\\"X\\\"\"\r\n}\r\n" +
                "#KSUMMA 12345\r\n", out Messages);

            // No message at all: every record here, #KSUMMA included, is accepted.
            Assert.Equal(0, Messages.MessageCount);
            Assert.Equal(SieWriterTypesUnit.TSieType.stSie4, Model.SieType);
            Assert.Equal("Bokföring X", Model.FileInfo.SoftwareProduct);
            Assert.Equal("Anna", Model.FileInfo.CreatedBy);
            Assert.Equal(new DateTime(2024, 1, 15), (DateTime)Model.FileInfo.CreatedDate);
            Assert.Equal("Exempel AB", Model.Company.Name);
            Assert.Equal("556677-8899", Model.Company.OrganizationalNumber);
            // The third #ADRESS field becomes the postal address.
            Assert.Equal("123 45 Staden", Model.Company.PostAddress);
            Assert.Equal(62010, Model.Company.BranchCode);

            TAccount Cash = Model.AccountCollection.FindAccountById("1910");
            Assert.Equal(TAccountType.atBalanceSheet, Cash.AccountType);
            Assert.Equal(7281, Cash.SRU1);
            Assert.Equal(TAccountType.atIncomeStatement, Model.AccountCollection.FindAccountById("3010").AccountType);

            // The last year is alias 0, the later of the two declared.
            TFinancialYear Year = Model.FinancialYearCollection.GetLastFinancialYear();
            Assert.Equal(0, Year.YearAlias);
            Assert.Equal(1500.50m, (decimal)Year.OpeningBalanceCollection[0].Amount);
            Assert.Equal(2500.50m, (decimal)Year.ClosingBalanceCollection.FindClosingBalance("1910").Amount);
            Assert.Equal(-1000m, (decimal)Year.ResultAccountCollection[0].Amount);
            // Both #PSALDO records for period 202301 are kept. Only the second, with list {1
            // "100"}, gets an association, so BalanceObjectAssociationList[0] points at
            // BalanceCollection[1].
            Assert.Equal(2, Year.BalanceCollection.Count);
            Assert.Equal("202301", Year.BalanceCollection[0].Period);
            TBalanceObjectAssociation PeriodObject = (TBalanceObjectAssociation)Model.BalanceObjectAssociationList[0];
            Assert.Equal(Year.BalanceCollection[1].UniqueId2, PeriodObject.BalanceUniqueId2);
            Assert.Equal("Lager", Model.SieObjectCollection.FindSieObject("1", "100").ObjectName);
            Assert.Equal(Model.SieObjectCollection.FindSieObject("1", "100").UniqueId2, PeriodObject.SieObjectUniqueId2);
            // #UB -1 lands in the previous year's closing balances, reached through
            // GetPreviousFinancialYear.
            Assert.Equal(1500.50m, (decimal)Model.FinancialYearCollection.GetPreviousFinancialYear(Year).ClosingBalanceCollection[0].Amount);

            TJournal Journal = Year.JournalCollection.FindJournalById("A");
            TJournalEntry Entry = Journal.JournalEntryCollection[0];
            Assert.Equal("1", Entry.JournalEntryId);
            Assert.Equal("Kontant försäljning", Entry.JournalEntryText);
            // The voucher's last field is its registration date.
            Assert.Equal(new DateTime(2023, 1, 6), (DateTime)Entry.JournalEntryRegisteredDate);
            Assert.Equal(2, Entry.LedgerEntryCollection.Count);
            // The first row has no date of its own and takes the voucher date.
            Assert.Equal(new DateTime(2023, 1, 5), (DateTime)Entry.LedgerEntryCollection[0].Date);
            // Backslash-escaped quotes inside a quoted field come back as plain quotes.
            Assert.Equal("Sålt \"X\"", Entry.LedgerEntryCollection[1].Text);
            // The debit sum is the one positive row, 1000.00.
            Assert.Equal(1000m, (decimal)Journal.GetSumDebit());
            Model.Free();
        }

        [Fact]
        public void Object_balances_and_row_objects_are_linked_to_their_objects_and_an_undeclared_object_is_added()
        {
            TSieReaderMessages Messages;
            // #UNDERDIM names its parent dimension 6. The row list {6 "P 1" 1 200} names object
            // 200 of dimension 1, which is never declared. The last #OIB has a list holding a
            // dimension and no object.
            TSieModel Model = Read(Head + "#DIM 6 \"Projekt\"\r\n#UNDERDIM 21 \"Delprojekt\" 6\r\n#OBJEKT 6 \"P 1\" \"Bygget\"\r\n" +
                "#OIB 0 1910 {6 \"P 1\"} 50.00\r\n#OUB 0 1910 {6 \"P 1\"} 70.00\r\n" +
                "#VER A 1 20230105 \"\"\r\n{\r\n#TRANS 1910 {6 \"P 1\" 1 200} 20.00\r\n#TRANS 3010 {} -20.00\r\n}\r\n" +
                "#OIB 0 1910 {6} 5.00\r\n", out Messages);
            Assert.Equal("6", Model.SieObjectTypeCollection.FindSieObjectType("21").ParentObjectTypeId);
            TSieObject Project = Model.SieObjectCollection.FindSieObject("6", "P 1");
            TFinancialYear Year = Model.FinancialYearCollection.FindFinancialYearByYearAlias(0);
            TObjectOpeningBalanceObjectAssociation Opening = (TObjectOpeningBalanceObjectAssociation)Model.ObjectOpeningBalanceObjectAssociationList[0];
            Assert.Equal(Project.UniqueId2, Opening.SieObjectUniqueId2);
            Assert.True(Year.ExistObjectOpeningBalanceByUniqueId(Opening.ObjectOpeningBalanceUniqueId2));
            TObjectClosingBalanceObjectAssociation Closing = (TObjectClosingBalanceObjectAssociation)Model.ObjectClosingBalanceObjectAssociationList[0];
            Assert.True(Year.ExistObjectClosingBalanceByUniqueId(Closing.ObjectClosingBalanceUniqueId2));
            Assert.Equal(70m, (decimal)Year.ObjectClosingBalanceCollection[0].Amount);

            // One association per object in the row's list; index 1 is the added object 200.
            Assert.Equal(2, Model.LedgerEntryObjectAssociationList.Count);
            TLedgerEntryObjectAssociation RowObject = (TLedgerEntryObjectAssociation)Model.LedgerEntryObjectAssociationList[1];
            Assert.Equal(Model.SieObjectCollection.FindSieObject("1", "200").UniqueId2, RowObject.SieObjectUniqueId2);
            Assert.True(Year.ExistLedgerEntryByUniqueId(RowObject.LedgerEntryUniqueId2));
            // The one warning goes with adding object 200. The {6} list without an object is a
            // critical error, and that opening balance is not stored, leaving only the 50.00 one.
            Assert.Single(MessagesOf(Messages, TSieMessageType.smtWarning));
            Assert.Contains("Objektlistan {6}", MessagesOf(Messages, TSieMessageType.smtCriticalError)[0]);
            Assert.Equal(1, Year.ObjectOpeningBalanceCollection.Count);
        }

        [Fact]
        public void A_PC8_file_without_byte_order_mark_is_read_in_code_page_437()
        {
            string FileName = Path.Combine(Path.GetTempPath(), "sie" + Guid.NewGuid().ToString("N") + ".se");
            // Code page 437 bytes with no byte order mark. #FORMAT PC8 makes the reader decode
            // them that way, so Å and ö survive.
            File.WriteAllBytes(FileName, Encoding.GetEncoding(437).GetBytes("#FLAGGA 0\r\n#FORMAT PC8\r\n#FNAMN \"Åkeri & Söner\"\r\n"));
            try
            {
                TSieReader Reader = new TSieReader();
                Reader.SieFileName = FileName;
                TSieModel Model = null;
                TSieReaderMessages Messages;
                Reader.Read(ref Model, out Messages);
                Assert.Equal("Åkeri & Söner", Model.Company.Name);
            }
            finally
            {
                File.Delete(FileName);
            }
        }

        [Fact]
        public void An_unknown_tag_is_a_warning_and_the_rest_of_the_file_is_read()
        {
            TSieReaderMessages Messages;
            TSieModel Model = Read(Head + "#NYPOST 1 2 3\r\n#IB 0 1910 10.00\r\n", out Messages);
            Assert.Equal(0, Messages.CriticalErrorsCount);
            Assert.Contains("Rad 7: Okänd post #NYPOST hoppas över.", MessagesOf(Messages, TSieMessageType.smtWarning));
            Assert.Equal(1, Model.FinancialYearCollection.FindFinancialYearByYearAlias(0).OpeningBalanceCollection.Count);
        }

        [Fact]
        public void An_unbalanced_voucher_is_a_critical_error()
        {
            TSieReaderMessages Messages;
            // A 100.00 debit against a -90.00 credit leaves 10.00, which the message shows with
            // two decimals.
            Read(Head + "#VER A 1 20230105 \"\"\r\n{\r\n#TRANS 1910 {} 100.00\r\n#TRANS 3010 {} -90.00\r\n}\r\n", out Messages);
            Assert.Equal(1, Messages.CriticalErrorsCount);
            Assert.Contains("balanserar inte (differens 10.00)", MessagesOf(Messages, TSieMessageType.smtCriticalError)[0]);
        }

        [Fact]
        public void Records_for_a_missing_year_a_date_outside_the_years_or_an_unreadable_amount_are_critical()
        {
            TSieReaderMessages Messages;
            // There are three faults, in file order. #IB names year -2, which no #RAR declares.
            // #UB's amount has the letter O where a zero belongs. The voucher is dated outside
            // both declared years.
            TSieModel Model = Read(Head + "#IB -2 1910 10.00\r\n#UB 0 1910 1O.00\r\n" +
                "#VER A 1 20240105 \"\"\r\n{\r\n#TRANS 1910 {} 100.00\r\n#TRANS 3010 {} -100.00\r\n}\r\n", out Messages);
            string[] Critical = MessagesOf(Messages, TSieMessageType.smtCriticalError);
            Assert.Equal(3, Critical.Length);
            Assert.Contains("räkenskapsår -2", Critical[0]);
            Assert.Contains("\"1O.00\"", Critical[1]);
            Assert.Contains("datum utanför räkenskapsåren", Critical[2]);
            TFinancialYear Year = Model.FinancialYearCollection.FindFinancialYearByYearAlias(0);
            // The faulty records are not stored: the year gets no closing balance and no journal.
            Assert.Equal(0, Year.ClosingBalanceCollection.Count);
            Assert.Equal(0, Year.JournalCollection.Count);
        }

        [Fact]
        public void A_row_on_an_account_missing_from_the_chart_adds_the_account_with_a_warning()
        {
            TSieReaderMessages Messages;
            // Account 1930 has no #KONTO.
            TSieModel Model = Read(Head + "#VER A 1 20230105 \"\"\r\n{\r\n#TRANS 1930 {} 100.00\r\n#TRANS 3010 {} -100.00\r\n}\r\n", out Messages);
            Assert.Equal(0, Messages.CriticalErrorsCount);
            Assert.Single(MessagesOf(Messages, TSieMessageType.smtWarning));
            // Only the account added during reading carries the automatic flag.
            Assert.True(Model.AccountCollection.FindAccountById("1930").IsAutomaticAddedAccount);
            Assert.False(Model.AccountCollection.FindAccountById("1910").IsAutomaticAddedAccount);
        }

        [Fact]
        public void An_added_row_is_read_once_with_its_copy_for_older_readers_and_a_removed_row_is_not_booked()
        {
            TSieReaderMessages Messages;
            // The #BTRANS row is not booked, and the #RTRANS row together with the #TRANS copy
            // after it becomes one row.
            TSieModel Model = Read(Head + "#VER A 1 20230105 \"\"\r\n{\r\n#TRANS 1910 {} 100.00\r\n#BTRANS 3010 {} -100.00\r\n" +
                "#RTRANS 3010 {} -100.00 20230110 \"rättad\"\r\n#TRANS 3010 {} -100.00 20230110 \"rättad\"\r\n}\r\n", out Messages);
            Assert.Equal(0, Messages.MessageCount);
            TJournalEntry Entry = Model.FinancialYearCollection.FindFinancialYearByYearAlias(0).JournalCollection[0].JournalEntryCollection[0];
            // Two rows remain. The second is the added 3010 row, with order number 1 within the
            // voucher.
            Assert.Equal(2, Entry.LedgerEntryCollection.Count);
            Assert.True(Entry.LedgerEntryCollection[1].Added);
            Assert.Equal(1, Entry.LedgerEntryCollection[1].OrderNumberWithinJournalEntry);
        }

        [Fact]
        public void A_file_of_an_unexpected_SIE_type_or_a_missing_file_is_refused()
        {
            TSieReaderMessages Messages;
            // Head declares type 4, outside the expected set of types 1 and 2.
            Read(Head, out Messages, TSetOfSieTypes.stSie1 | TSetOfSieTypes.stSie2);
            Assert.Contains("SIE-typ 4", MessagesOf(Messages, TSieMessageType.smtCriticalError)[0]);
            Read(Head, out Messages, TSetOfSieTypes.stSie4);
            Assert.Equal(0, Messages.MessageCount);

            TSieReader Reader = new TSieReader();
            // This path is never created.
            Reader.SieFileName = Path.Combine(Path.GetTempPath(), "saknas" + Guid.NewGuid().ToString("N") + ".se");
            TSieModel Model = null;
            Reader.Read(ref Model, out Messages);
            // A missing file still yields a model that holds the file name, plus one critical
            // error.
            Assert.Equal(1, Messages.CriticalErrorsCount);
            Assert.Equal(Reader.SieFileName, Model.SourceFileName);
        }

        [Fact]
        public void Broken_structure_is_reported_an_open_quote_a_voucher_without_braces_and_an_unclosed_voucher()
        {
            TSieReaderMessages Messages;
            // There are four breaks, in order. #FNAMN's quote never closes. A #TRANS comes before
            // any #VER. Voucher A 1 is followed by another #VER instead of {. Voucher A 2 opens
            // with { but the file ends without }.
            Read(Head + "#FNAMN \"Exempel AB\r\n#TRANS 1910 {} 1.00\r\n#VER A 1 20230105\r\n#VER A 2 20230106\r\n{\r\n#TRANS 1910 {} 1.00\r\n", out Messages);
            string[] Critical = MessagesOf(Messages, TSieMessageType.smtCriticalError);
            Assert.Equal(4, Critical.Length);
            Assert.Contains("citattecken", Critical[0]);
            Assert.Contains("utanför en verifikation", Critical[1]);
            Assert.Contains("saknar {", Critical[2]);
            Assert.Contains("avslutande }", Critical[3]);
        }
    }
}
