using System.Collections.Generic;
using Borland.Delphi;
using Borland.Vcl;
using Cyvevia.System;

namespace AutomaticQueryBasicStatementUnit
{
    internal partial class TAutomaticBasicPrnPage
    {
        /// <summary>
        /// The cash accounts (the balance sheet's rows marked as cash) whose balance has been below zero at the end of a
        /// day of the year: from the year's opening balance, the day's rows of every journal added day by day. For each:
        /// how many times the balance went below zero (from zero or more) and its lowest balance with the day it had it.
        /// Accounts whose balance never went below zero are not listed. FillDataFromDB reads the year's data first.
        /// </summary>
        internal List<TCashAccountThatHaveHadADeficit> GetCashAccountsThatHaveHadADeficit()
        {
            List<TCashAccountThatHaveHadADeficit> Result = new List<TCashAccountThatHaveHadADeficit>();
            TStringList CashAccounts = TRowManagerUtils.GetAccountsForMarkedRow(FBalanceSheetRowManager, TransactionAnalysisTypes.TMarkedRowType.mrCash, false);
            try
            {
                for (int I = 0; I < CashAccounts.Count; I++)
                {
                    JournalEntryTestUnit.TTaAccount Account = FAccountList.FindAccountById(CashAccounts.get_Strings(I));
                    if (Account == null)
                        continue;
                    SortedDictionary<double, decimal> DayAmounts = new SortedDictionary<double, decimal>();
                    for (int J = 0; J < FJournalList.Count; J++)
                        for (int K = 0; K < FJournalList[J].JournalEntryList.Count; K++)
                        {
                            JournalEntryTestUnit.TTaJournalEntry Entry = FJournalList[J].JournalEntryList[K];
                            for (int L = 0; L < Entry.LedgerEntryList.Count; L++)
                                if (Entry.LedgerEntryList[L].Account == Account)
                                {
                                    double Day = System.Math.Floor((double)Entry.JournalEntryDate);
                                    decimal Amount;
                                    DayAmounts.TryGetValue(Day, out Amount);
                                    DayAmounts[Day] = Amount + (decimal)Entry.LedgerEntryList[L].Amount;
                                }
                        }
                    decimal Balance = (decimal)Account.Opening;
                    TCashAccountThatHaveHadADeficit Deficit = null;
                    foreach (KeyValuePair<double, decimal> Day in DayAmounts)
                    {
                        bool WasNegative = Balance < 0;
                        Balance += Day.Value;
                        if (Balance >= 0)
                            continue;
                        if (Deficit == null)
                            Deficit = new TCashAccountThatHaveHadADeficit { AccountId = Account.AccountId, MaxNegativeBalance = Balance, DateForMaxNegativeBalance = Day.Key };
                        if (!WasNegative)
                            Deficit.NumberOfTimesBalanceHasBeenNegative++;
                        if (Balance < (decimal)Deficit.MaxNegativeBalance)
                        {
                            Deficit.MaxNegativeBalance = Balance;
                            Deficit.DateForMaxNegativeBalance = Day.Key;
                        }
                    }
                    if (Deficit != null)
                        Result.Add(Deficit);
                }
            }
            finally
            {
                CashAccounts.Free();
            }
            return Result;
        }
    }
}
