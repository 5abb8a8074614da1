using System;
using System.Globalization;
using System.IO;
using System.Text;
using AccountsManagerInterfaceUnit;
using Borland.Delphi;

namespace CSVTextDataTransferManagerUnit
{
    /// <summary>
    /// Imports a transfer table (a CSV text file) into the document's accounts database: one account a line,
    /// "account id;account name;opening balance;closing balance" (';' or ',' between the fields, ',' or '.' as the decimal
    /// separator; a line whose balances are no numbers, as a heading, is skipped). Each account is added or renamed and
    /// gets the balances in the accounts database's last financial year.
    /// </summary>
    [TUnitName("CSVTextDataTransferManagerUnit")]
    public class TCSVTextDataTransferManager
    {
        /// <summary>Imports the file; false (with a message) when it is missing or the accounts database has no year.</summary>
        public static bool ImportCSVData(AuditStorageUnit.TAuditStorageUnit StorageUnit, string FileName)
        {
            if (!File.Exists(FileName))
            {
                CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emsgError, 0, "Filen " + FileName + " finns inte.", "", "");
                return false;
            }
            IAccountsManager AccountsManager = StorageUnit.AccountsManager;
            IFinancialYearList Years = AccountsManager.GetLastXFinancialYearList(1);
            if (Years.GetCount() == 0)
            {
                CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emsgError, 0, "Det finns inget räkenskapsår att föra in saldona i.", "", "");
                return false;
            }
            int YearId = Years.GetFinancialYear(0).GetUniqueId();
            foreach (string Line in File.ReadAllLines(FileName, Encoding.Default))
            {
                string[] Fields = Line.Split(Line.IndexOf(';') >= 0 ? ';' : ',');
                decimal Opening, Closing;
                if (Fields.Length < 4 || Fields[0].Trim() == "" || !ReadAmount(Fields[2], out Opening) || !ReadAmount(Fields[3], out Closing))
                    continue;
                IAccount Account = AccountsManager.GetAccount(Fields[0].Trim());
                if (Account == null)
                {
                    Account = AccountsManager.NewAccount();
                    Account.AccountId = Fields[0].Trim();
                }
                Account.SetAccountName(Fields[1].Trim());
                AccountsManager.AddOrModifyAccount(Account);
                IBalance Balance = AccountsManager.GetFinancialYearBalance(Account.UniqueId, YearId);
                Balance.SetOpening(Opening);
                Balance.SetClosing(Closing);
                AccountsManager.AddOrModifyBalance(Balance);
            }
            return true;
        }

        static bool ReadAmount(string Text, out decimal Amount)
        {
            return decimal.TryParse(Text.Trim().Replace(" ", "").Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out Amount);
        }
    }
}
