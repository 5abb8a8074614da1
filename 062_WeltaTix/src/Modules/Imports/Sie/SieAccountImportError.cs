using AlreVia;
using System.Collections.Generic;
using System.Xml;

namespace WeltaTix.Modules.Imports.Sie
{
    /// <summary>
    /// Base for import errors that name an account; concrete kinds derive from it and share the
    /// number/name pair it stores and serializes.
    /// </summary>
    public abstract class SieAccountImportError : ISieImportControlServiceUnit.TSieImportError
    {
        #region Konstruktorer

        /// <summary>
        /// Starts both fields as empty strings, so an error that is never filled still writes empty
        /// elements rather than null text.
        /// </summary>
        public SieAccountImportError()
        {
            AccountName = "";
            Account = "";
        }

        public SieAccountImportError(string accountName, string account)
        {
            AccountName = accountName;
            Account = account;
        }

        #endregion

        #region Publika metoder

        /// <summary>
        /// Läser data från räckvidden XML.
        /// </summary>
        /// <param name="element"> Räckvidden XmlNode. </param>
        public override void Read(XmlNode element)
        {
            // Element names must match those used in Write, or a saved error loads back with its
            // account fields changed.
            Account = WeltaTix.Classes.XmlHelper.GetTextElement(element, "account-id");
            AccountName = WeltaTix.Classes.XmlHelper.GetTextElement(element, "account-name");
        }

        /// <summary>
        /// Skriver data som element i räckvidden XML.
        /// </summary>
        /// <param name="element"> XmlElement </param>
        public override void Write(XmlNode element)
        {
            WeltaTix.Classes.XmlHelper.AddTextElement(element, "account-id", Account);
            WeltaTix.Classes.XmlHelper.AddTextElement(element, "account-name", AccountName);
        }
        #endregion

        #region Egenskaper

        /// <summary>
        /// Kontonamnet i felmeddelandet
        /// </summary>
        public string AccountName { get; set; }

        /// <summary>
        /// Kontonumret i felmeddelandet
        /// </summary>
        public string Account { get; set; }

        #endregion

        /// <summary>
        /// Left empty, so an account error adds no row of its own to the import-control report.
        /// </summary>
        public override void PrintRow(TCyveviaReport report, List<double> posList)
        {
        }
    }

}
