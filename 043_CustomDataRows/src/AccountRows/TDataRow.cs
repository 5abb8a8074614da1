using AccountRowIntervalUnit;

namespace AccountRows
{
    /// <summary>
    /// A row of the account row manager: the accounts it sums are given by its account intervals, each holding the
    /// accounts of the manager's account list that fall in it.
    /// </summary>
    [Borland.Delphi.TUnitName("AccountRows")]
    public partial class TDataRow : CustomRuntimeRows.TCustomRuntimeDataRow
    {
        internal readonly TRowAccountIntervalList FAccountIntervals;

        public TDataRow(RowUnit.TRowManager aRowManager) : base(aRowManager)
        {
            FAccountIntervals = new TRowAccountIntervalList(this);
        }

        public TRowAccountIntervalList AccountIntervals
        {
            get { return FAccountIntervals; }
        }

        /// <summary>
        /// Adds the interval aInterval ("1000-1999,3000"), holding the accounts of the manager's account list that lie in
        /// it; false when the text is no interval.
        /// </summary>
        public bool AddAccountInterval(string aInterval)
        {
            TRowAccountInterval Interval = new TRowAccountInterval();
            if (!Interval.SetInterval(aInterval))
                return false;
            TDataRowManager Manager = FRowManager as TDataRowManager;
            if (Manager != null && Manager.AccountList != null)
                Interval.AddAccounts(Manager.AccountList);
            FAccountIntervals.Add(Interval);
            return true;
        }
    }
}
