using AccountsManagerInterfaceUnit;
using Borland.Vcl;
using TransactionAnalysisTypes;

namespace Cyvevia.System
{
    /// <summary>
    /// The accounts the automatic queries look at: those of the rows of a balance sheet or income statement that carry a
    /// mark (TMarkedRowAttribute), and their closing balance.
    /// </summary>
    public static class TRowManagerUtils
    {
        /// <summary>
        /// A new list (the caller frees it) of the account ids of the rows marked as MarkedRowType, each once, in the rows'
        /// order. The flag is passed by the callers; what it changes is shown nowhere.
        /// </summary>
        public static TStringList GetAccountsForMarkedRow(CustomVisualRows.TCustomVisualRowManager RowManager, TMarkedRowType MarkedRowType, bool AFlag)
        {
            TStringList Result = new TStringList();
            if (RowManager == null || RowManager.DataRowManager == null)
                return Result;
            for (RowUnit.TRow Row = RowManager.DataRowManager.GetNextRow(null); Row != null; Row = RowManager.DataRowManager.GetNextRow(Row))
            {
                AccountRows.TDataRow DataRow = Row as AccountRows.TDataRow;
                if (DataRow == null || DataRow.RowAttributes.ContainsId(TMarkedRowAttribute.IdOf(MarkedRowType)) == null)
                    continue;
                for (int I = 0; I < DataRow.AccountIntervals.Count; I++)
                {
                    RowAccountUnit.TRowAccountList Accounts = DataRow.AccountIntervals[I].RowAccountList;
                    for (int J = 0; J < Accounts.Count; J++)
                        if (Result.IndexOf(Accounts[J].AccountId) < 0)
                            Result.Add(Accounts[J].AccountId);
                }
            }
            return Result;
        }

        /// <summary>The closing balance (UB) of the marked rows' accounts in the last financial year of the rows' accounts database.</summary>
        public static double GetUBForMarkedRow(CustomVisualRows.TCustomVisualRowManager RowManager, TMarkedRowType MarkedRowType)
        {
            decimal Result = 0;
            AccountRows.TDataRowManager DataRowManager = RowManager == null ? null : RowManager.DataRowManager as AccountRows.TDataRowManager;
            MainAccountListUnit.TMainAccountList AccountList = DataRowManager == null ? null : DataRowManager.AccountList as MainAccountListUnit.TMainAccountList;
            if (AccountList == null)
                return 0;
            IAccountsManager AccountsManager = AccountList.FAccountsManager;
            IFinancialYearList Years = AccountsManager.GetLastXFinancialYearList(1);
            if (Years.GetCount() == 0)
                return 0;
            TStringList Accounts = GetAccountsForMarkedRow(RowManager, MarkedRowType, false);
            try
            {
                for (int I = 0; I < Accounts.Count; I++)
                {
                    IAccount Account = AccountsManager.GetAccount(Accounts.get_Strings(I));
                    if (Account != null)
                        Result += AccountsManager.GetFinancialYearBalance(Account.UniqueId, Years.GetFinancialYear(0).GetUniqueId()).GetClosing();
                }
            }
            finally
            {
                Accounts.Free();
            }
            return (double)Result;
        }
    }
}
