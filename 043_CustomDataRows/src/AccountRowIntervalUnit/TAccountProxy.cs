using RowAccountUnit;

namespace AccountRowIntervalUnit
{
    /// <summary>A row account as an interval hands it out, with the row account list that holds it.</summary>
    [Borland.Delphi.TUnitName("AccountRowIntervalUnit")]
    public class TAccountProxy
    {
        public TAccountProxy(TRowAccount aRowAccount, TRowAccountList aRowAccountList)
        {
            RowAccount = aRowAccount;
            RowAccountList = aRowAccountList;
        }

        public TRowAccount RowAccount { get; }

        public TRowAccountList RowAccountList { get; }
    }
}
