using AccountRowIntervalUnit;
using RowAccountUnit;

namespace AccountRows
{
    public partial class TDataRowManager
    {
        /// <summary>
        /// Moves the account aAccountId out of aFromList (the row account list of one of a row's intervals) onto aToRow,
        /// in an interval of its own.
        /// </summary>
        public void MoveAccount(string aAccountId, TRowAccountList aFromList, TDataRow aToRow)
        {
            int Index = aFromList.IndexOf(aAccountId);
            if (Index < 0)
                return;
            aFromList.Delete(Index);
            TRowAccountInterval Interval = new TRowAccountInterval();
            Interval.SetInterval(aAccountId);
            Interval.RowAccountList.Add(new TRowAccount(aAccountId));
            aToRow.AccountIntervals.Add(Interval);
        }
    }
}
