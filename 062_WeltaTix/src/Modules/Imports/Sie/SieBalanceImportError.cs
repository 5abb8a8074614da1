/*
 * Records an SIE import error for an incorrect balance in a given year, storing it in child XML
 * elements and printing it as one report row. Read and Write use the same element names, so a
 * written error reads back with the same values. The row text comes from a resource format string,
 * with the balance as argument 0 and the year as argument 1.
 */
using AlreVia;
using ReportTypesUnit;
using System.Collections.Generic;
using System.Xml;
using WeltaTix.Properties;

namespace WeltaTix.Modules.Imports.Sie
{
    public class SieBalanceImportError : ISieImportControlServiceUnit.TSieImportError
    {

        #region Konstruktorer

        /// <summary>
        /// Leaves Balance at 0 and Year null until Read fills them.
        /// </summary>
        public SieBalanceImportError()
        {

        }

        public SieBalanceImportError(decimal balance, string year)
        {
            Balance = balance;
            Year = year;
        }

        #endregion

        #region Egenskaper

        public decimal Balance { get; private set; }

        public string Year { get; private set; }

        /// <summary>
        /// Rebuilt on every access, so it always reflects the current Balance and Year.
        /// </summary>
        public string BalanceText => GetBalanceText();

        #endregion

        #region Publika metoder

        /// <summary>
        /// Hämtar data från räckvidden XmlNode.
        /// </summary>
        /// <param name="element">Räckvidden XmlNode.</param>
        public override void Read(XmlNode element)
        {
            Balance = WeltaTix.Classes.XmlHelper.GetDecimalElement(element, "incorrect-balance");
            Year = WeltaTix.Classes.XmlHelper.GetTextElement(element, "year");
        }

        /// <summary>
        /// Skriver data som element i räckvidden XML.
        /// </summary>
        /// <param name="element">Räckvidden XmlNode.</param>
        public override void Write(XmlNode element)
        {
            WeltaTix.Classes.XmlHelper.AddDecimalElement(element, "incorrect-balance", Balance);
            WeltaTix.Classes.XmlHelper.AddTextElement(element, "year", Year);
        }

        /// <summary>
        /// Only posList[0] is used, so the caller must pass at least one position.
        /// </summary>
        public override void PrintRow(TCyveviaReport report, List<double> posList)
        {
            report.TextPrint(BalanceText, posList[0], "NM", TTabAlignment.taLeft);
            report.NewRow(TRowSpacing.RowSpacingFat);
        }

        #endregion

        #region Privata metoder

        private string GetBalanceText()
        {
            var format = Properties.Resources.SieImportControlView_SieBalanceImport_BalanceText;
            return string.Format(format, Balance, Year);
        }

        #endregion

    }
}
