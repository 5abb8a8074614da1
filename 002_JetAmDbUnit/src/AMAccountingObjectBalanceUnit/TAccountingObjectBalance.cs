/*
 * Holds one AccountingObjectBalances row, either read from a data reader or built new with only
 * its year, account and object set. AddOrModify tells the two apart by UniqueId -1. It inserts a
 * new row with the next table id and stores that id back into the object; for a stored row it
 * rewrites only the opening balance.
 */
using Borland.Delphi;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;

namespace AMAccountingObjectBalanceUnit
{
    /// <summary>
    /// The opening balance of an account for one accounting object in one financial year (a row of
    /// AccountingObjectBalances). A new one has UniqueId -1 and opening 0.
    /// </summary>
    [TUnitName("AMAccountingObjectBalanceUnit")]
    public class TAccountingObjectBalance : IAccountingObjectBalance
    {
        /// <summary>
        /// -1 means not yet stored; AddOrModify sets it after the insert.
        /// </summary>
        internal int FUniqueId = -1;
        internal int FFinancialYearUniqueId;
        internal int FAccountUniqueId;
        internal int FAccountingObjectUniqueId;
        /// <summary>
        /// Left at Currency's default of 0 by the public constructor.
        /// </summary>
        internal Currency FOpeningBalance;

        public TAccountingObjectBalance(TAccountsDatabase DB, int AFinancialYearUniqueId, int AAccountUniqueId, int AAccountingObjectUniqueId)
        {
            FFinancialYearUniqueId = AFinancialYearUniqueId;
            FAccountUniqueId = AAccountUniqueId;
            FAccountingObjectUniqueId = AAccountingObjectUniqueId;
        }

        /// <summary>
        /// Reads the reader's current row; the caller must already have called Read.
        /// </summary>
        internal TAccountingObjectBalance(System.Data.Common.DbDataReader AReader)
        {
            FUniqueId = TAccountsDatabase.ReadInt(AReader, "UniqueId");
            FFinancialYearUniqueId = TAccountsDatabase.ReadInt(AReader, "FinancialYearUniqueId");
            FAccountUniqueId = TAccountsDatabase.ReadInt(AReader, "AccountUniqueId");
            FAccountingObjectUniqueId = TAccountsDatabase.ReadInt(AReader, "AccountingObjectUniqueId");
            FOpeningBalance = TAccountsDatabase.ReadCurrency(AReader, "OpeningBalance");
        }

        /// <summary>Stores ABalance: a new one gets the next UniqueId, a stored one its opening balance written.</summary>
        public static void AddOrModify(IAccountingObjectBalance ABalance, TAccountsDatabase DB)
        {
            TAccountingObjectBalance Balance = (TAccountingObjectBalance)ABalance;
            // A second call after the insert takes the update branch, because the UniqueId is no
            // longer -1.
            if (Balance.FUniqueId == -1)
            {
                int UniqueId = DB.NextUniqueId("AccountingObjectBalances");
                DB.ExecuteNonQueryCommand("INSERT INTO AccountingObjectBalances (UniqueId, FinancialYearUniqueId, AccountUniqueId, AccountingObjectUniqueId, OpeningBalance) VALUES (?, ?, ?, ?, ?);",
                    UniqueId, Balance.FFinancialYearUniqueId, Balance.FAccountUniqueId, Balance.FAccountingObjectUniqueId, Balance.FOpeningBalance);
                Balance.FUniqueId = UniqueId;
            }
            else
                DB.ExecuteNonQueryCommand("UPDATE AccountingObjectBalances SET OpeningBalance = ? WHERE UniqueId = ?;", Balance.FOpeningBalance, Balance.FUniqueId);
        }
    }
}
