using System.Collections.Generic;
using WeltaTix.Classes;

namespace WeltaTix.Modules.Imports.Sie
{
    /// <summary>
    /// An account whose type in the file (#KTYP) does not fit its number's class: SearchedAccountType is the type the
    /// number asks for (empty when the class allows more than one), FoundAccountType the file's.
    /// </summary>
    public class SieAccountKTYPError : SieAccountImportError
    {
        public SieAccountKTYPError()
        {
            SearchedAccountType = "";
            FoundAccountType = "";
        }

        public SieAccountKTYPError(string accountName, string account, string searchedAccountType, string foundAccountType)
            : base(accountName, account)
        {
            SearchedAccountType = searchedAccountType;
            FoundAccountType = foundAccountType;
        }

        public override void Read(System.Xml.XmlNode element)
        {
            base.Read(element);
            SearchedAccountType = XmlHelper.GetTextElement(element, "searched-account-type");
            FoundAccountType = XmlHelper.GetTextElement(element, "found-account-type");
        }

        public override void Write(System.Xml.XmlNode element)
        {
            base.Write(element);
            XmlHelper.AddTextElement(element, "searched-account-type", SearchedAccountType);
            XmlHelper.AddTextElement(element, "found-account-type", FoundAccountType);
        }

        /// <summary>The columns of the KTYP tab: account, name, the account type found in the file.</summary>
        public override void PrintRow(AlreVia.TCyveviaReport report, List<double> posList)
        {
            report.TextPrint(Account, posList[0], "NM");
            report.TextPrint(AccountName, posList[1], "NM");
            report.TextPrint(FoundAccountType, posList[2], "NM");
            report.NewRow();
        }

        public string SearchedAccountType { get; set; }
        public string FoundAccountType { get; set; }
    }
}
