using System;
using System.Runtime.InteropServices;
using AccountRows;
using Borland.Delphi;
using RowAccountUnit;
using RowAttributeUnit;

namespace AccountRowIntervalUnit
{
    /// <summary>Changes the attributes one account of a data row counts with.</summary>
    [TUnitName("AccountRowIntervalUnit")]
    public class TModifyAccountHelpClass
    {
        /// <summary>The class reference of TModifyAccountHelpClass.</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class __nf4b3c12047c2a11a3e3a1003 : __na21253d601aa31a4612b438b
        {
            public static readonly __nf4b3c12047c2a11a3e3a1003 __nb235c1e93c71e7796b98d39c = new __nf4b3c12047c2a11a3e3a1003();

            public __nf4b3c12047c2a11a3e3a1003()
            {
                FInstanceTypeHandle = typeof(TModifyAccountHelpClass).TypeHandle;
            }
        }

        /// <summary>
        /// Gives the account (in aRowAccountList, the list of an interval of its data row) the
        /// attributes: a row holding no other account takes them; otherwise the account leaves
        /// the row for a row of its own right after it, which takes them.
        /// </summary>
        public static void ModifyAccountAttributes(__nf4b3c12047c2a11a3e3a1003 Self, string aAccountId, TRowAccountList aRowAccountList, TRowAttributeList aAttributes)
        {
            TRowAccountInterval Interval = (TRowAccountInterval)aRowAccountList.Owner;
            TDataRow Row = (TDataRow)Interval.Owner;
            int Accounts = 0;
            for (int I = 0; I < Row.AccountIntervals.Count; I++)
                Accounts += Row.AccountIntervals[I].RowAccountList.Count;
            if (Accounts <= 1)
            {
                Row.RowAttributes.Assign(aAttributes.CreateCopy());
                return;
            }
            aRowAccountList.Delete(aRowAccountList.IndexOf(aAccountId));
            TDataRow AccountRow = new TDataRow((RowUnit.TRowManager)Row.FRowManager);
            TRowAccountInterval AccountInterval = new TRowAccountInterval();
            AccountInterval.SetInterval(aAccountId);
            AccountInterval.RowAccountList.Add(new TRowAccount(aAccountId));
            AccountRow.AccountIntervals.Add(AccountInterval);
            AccountRow.Caption = aAccountId;
            AccountRow.RowAttributes.Assign(aAttributes.CreateCopy());
            Row.FRowManager.MoveRowAfter(AccountRow, Row);
        }
    }
}
