using System.Collections.Generic;
using WeltaTix.Classes;

namespace WeltaTix.Modules.Imports.Sie
{
    /// <summary>
    /// A closing balance (or result) of the file's last year that differs from what the accounts database holds: the
    /// opening balance of the year after it, or for a result account the year's closing balance.
    /// </summary>
    public class SieClosingDiffFinacialYearError : SieAccountImportError
    {
        public SieClosingDiffFinacialYearError()
        {
            ClosingBalanceDate = "";
            OpeningBalanceDate = "";
        }

        public SieClosingDiffFinacialYearError(string accountName, string account, decimal closingBalanceAmount, decimal openingBalanceAmount, string closingBalanceDate, string openingBalanceDate)
            : base(accountName, account)
        {
            ClosingBalanceAmount = closingBalanceAmount;
            ClosingBalanceDate = closingBalanceDate;
            OpeningBalanceAmount = openingBalanceAmount;
            OpeningBalanceDate = openingBalanceDate;
            Diff = openingBalanceAmount - closingBalanceAmount;
        }

        public override void Read(System.Xml.XmlNode element)
        {
            base.Read(element);
            ClosingBalanceAmount = XmlHelper.GetDecimalElement(element, "closing-balance-amount");
            OpeningBalanceAmount = XmlHelper.GetDecimalElement(element, "opening-balance-amount");
            ClosingBalanceDate = XmlHelper.GetTextElement(element, "closing-balance-date");
            OpeningBalanceDate = XmlHelper.GetTextElement(element, "opening-balance-date");
            Diff = XmlHelper.GetDecimalElement(element, "diff");
        }

        public override void Write(System.Xml.XmlNode element)
        {
            base.Write(element);
            XmlHelper.AddDecimalElement(element, "closing-balance-amount", ClosingBalanceAmount);
            XmlHelper.AddDecimalElement(element, "opening-balance-amount", OpeningBalanceAmount);
            XmlHelper.AddTextElement(element, "closing-balance-date", ClosingBalanceDate);
            XmlHelper.AddTextElement(element, "opening-balance-date", OpeningBalanceDate);
            XmlHelper.AddDecimalElement(element, "diff", Diff);
        }

        /// <summary>The columns of the closing tab: account, name, closing balance in the file, opening balance stored, difference.</summary>
        public override void PrintRow(AlreVia.TCyveviaReport report, List<double> posList)
        {
            SieImportErrorPrinting.PrintAmountsRow(report, posList, Account, AccountName, ClosingBalanceAmount, OpeningBalanceAmount, Diff);
        }

        public decimal ClosingBalanceAmount { get; set; }
        public decimal OpeningBalanceAmount { get; set; }
        public string ClosingBalanceDate { get; set; }
        public string OpeningBalanceDate { get; set; }
        public decimal Diff { get; set; }
    }
}
