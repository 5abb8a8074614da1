/*
 * One import error for an unbalanced voucher. It stores the voucher text and its debit, credit and
 * difference amounts, round-trips them to XML under fixed element names, and prints them as one
 * report row.
 */
using System.Collections.Generic;
using WeltaTix.Classes;

namespace WeltaTix.Modules.Imports.Sie
{
    /// <summary>A voucher of the file whose debit rows do not sum to its credit rows.</summary>
    public class JournalEntryNotBalancedError : ISieImportControlServiceUnit.TSieImportError
    {
        public JournalEntryNotBalancedError()
        {
            // Leaves the amounts at zero; Read later fills all four values from XML.
            JournalEntry = "";
        }

        /// <summary>journalEntry: the voucher's series and number and its text, as the check writes them.</summary>
        public JournalEntryNotBalancedError(string journalEntry, decimal sumDebit, decimal sumCredit, decimal diff)
        {
            JournalEntry = journalEntry;
            SumDebit = sumDebit;
            SumCredit = sumCredit;
            Diff = diff;
        }

        /// <summary>
        /// Reads the same four element names that Write uses. Renaming one on only one side breaks
        /// loading of stored errors.
        /// </summary>
        public override void Read(System.Xml.XmlNode element)
        {
            JournalEntry = XmlHelper.GetTextElement(element, "journal-entry");
            SumDebit = XmlHelper.GetDecimalElement(element, "sum-debit");
            SumCredit = XmlHelper.GetDecimalElement(element, "sum-credit");
            Diff = XmlHelper.GetDecimalElement(element, "diff");
        }

        public override void Write(System.Xml.XmlNode element)
        {
            XmlHelper.AddTextElement(element, "journal-entry", JournalEntry);
            XmlHelper.AddDecimalElement(element, "sum-debit", SumDebit);
            XmlHelper.AddDecimalElement(element, "sum-credit", SumCredit);
            XmlHelper.AddDecimalElement(element, "diff", Diff);
        }

        /// <summary>The columns of the tab: voucher, debit sum, credit sum, difference.</summary>
        public override void PrintRow(AlreVia.TCyveviaReport report, List<double> posList)
        {
            // posList holds the tab positions for indexes 0 to 3, so it needs at least four
            // entries or the indexing throws. Amounts are converted from decimal to double for
            // printing and right-aligned in the shared amount format.
            FormatListUnit.TFormatFloat FormatFloat = SieImportErrorPrinting.AmountFormat();
            report.TextPrint(JournalEntry, posList[0], "NM");
            report.NumberPrint((double)SumDebit, posList[1], "NM", ReportTypesUnit.TTabAlignment.taRight, FormatFloat);
            report.NumberPrint((double)SumCredit, posList[2], "NM", ReportTypesUnit.TTabAlignment.taRight, FormatFloat);
            report.NumberPrint((double)Diff, posList[3], "NM", ReportTypesUnit.TTabAlignment.taRight, FormatFloat);
            // Ends the row so the next error starts on its own line.
            report.NewRow();
        }

        public string JournalEntry { get; private set; }
        public decimal SumDebit { get; private set; }
        public decimal SumCredit { get; private set; }
        public decimal Diff { get; private set; }
    }
}
