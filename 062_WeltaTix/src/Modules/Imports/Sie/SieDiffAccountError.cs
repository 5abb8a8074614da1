/*
 * Records one mismatch inside the file, where an account's opening balance in one year differs
 * from its closing balance in the year before, and carries it through XML and onto the printed
 * report. The constructor that takes values also computes Diff, whereas Read takes Diff back as it
 * was stored and does not recompute it. PrintRow expects six positions in posList, in the order of
 * the tab's columns.
 */
using System.Collections.Generic;
using WeltaTix.Classes;

namespace WeltaTix.Modules.Imports.Sie
{
    /// <summary>
    /// Within the file: an account's opening balance in one year that differs from its closing balance in the year before.
    /// </summary>
    public class SieDiffAccountError : SieAccountImportError
    {
        /// <summary>
        /// The dates start as empty strings rather than null, and the amounts and Diff stay zero
        /// until Read or the other constructor sets them.
        /// </summary>
        public SieDiffAccountError()
        {
            ClosingBalanceDate = "";
            OpeningBalanceDate = "";
        }

        public SieDiffAccountError(string accountName, string account, decimal closingBalanceAmount, decimal openingBalanceAmount, string closingBalanceDate, string openingBalanceDate)
            : base(accountName, account)
        {
            ClosingBalanceAmount = closingBalanceAmount;
            ClosingBalanceDate = closingBalanceDate;
            OpeningBalanceAmount = openingBalanceAmount;
            OpeningBalanceDate = openingBalanceDate;
            // Diff is opening minus closing: a closing balance of 1 000,00 and an opening balance
            // of 1 250,00 give 250,00, and a negative Diff means the opening balance is the lower
            // one.
            Diff = openingBalanceAmount - closingBalanceAmount;
        }

        public override void Read(System.Xml.XmlNode element)
        {
            // The base class reads the account and its name from the same element before the
            // balance fields are read.
            base.Read(element);
            ClosingBalanceAmount = XmlHelper.GetDecimalElement(element, "closing-balance-amount");
            OpeningBalanceAmount = XmlHelper.GetDecimalElement(element, "opening-balance-amount");
            ClosingBalanceDate = XmlHelper.GetTextElement(element, "closing-balance-date");
            OpeningBalanceDate = XmlHelper.GetTextElement(element, "opening-balance-date");
            Diff = XmlHelper.GetDecimalElement(element, "diff");
        }

        /// <summary>
        /// The element names written here must match the ones Read asks for, one for one, for a
        /// saved error to come back with the same values.
        /// </summary>
        public override void Write(System.Xml.XmlNode element)
        {
            base.Write(element);
            XmlHelper.AddDecimalElement(element, "closing-balance-amount", ClosingBalanceAmount);
            XmlHelper.AddDecimalElement(element, "opening-balance-amount", OpeningBalanceAmount);
            XmlHelper.AddTextElement(element, "closing-balance-date", ClosingBalanceDate);
            XmlHelper.AddTextElement(element, "opening-balance-date", OpeningBalanceDate);
            XmlHelper.AddDecimalElement(element, "diff", Diff);
        }

        /// <summary>
        /// The columns of the file-year tab: account, name, the two years' dates (closing/opening), closing balance of the
        /// year before, opening balance of the year, difference.
        /// </summary>
        public override void PrintRow(AlreVia.TCyveviaReport report, List<double> posList)
        {
            // One format object serves all three amount columns of the row.
            FormatListUnit.TFormatFloat FormatFloat = SieImportErrorPrinting.AmountFormat();
            report.TextPrint(Account, posList[0], "NM");
            report.TextPrint(AccountName, posList[1], "NM");
            // The closing date and the opening date share the third column, closing first,
            // separated by a slash.
            report.TextPrint(ClosingBalanceDate + "/" + OpeningBalanceDate, posList[2], "NM");
            // The amounts are cast to double because NumberPrint takes a double, and PrintTab
            // gives right-aligned columns their right edge as the position.
            report.NumberPrint((double)ClosingBalanceAmount, posList[3], "NM", ReportTypesUnit.TTabAlignment.taRight, FormatFloat);
            report.NumberPrint((double)OpeningBalanceAmount, posList[4], "NM", ReportTypesUnit.TTabAlignment.taRight, FormatFloat);
            report.NumberPrint((double)Diff, posList[5], "NM", ReportTypesUnit.TTabAlignment.taRight, FormatFloat);
            report.NewRow();
        }

        public decimal ClosingBalanceAmount { get; set; }
        public decimal OpeningBalanceAmount { get; set; }
        public string ClosingBalanceDate { get; set; }
        public string OpeningBalanceDate { get; set; }
        public decimal Diff { get; set; }
    }
}
