/*
 * Keeps a data row's account intervals in the order they were added and stamps each added interval
 * with the list's owner, the row. Clear only empties the list: intervals removed that way keep
 * their Owner.
 */
using System.Collections.Generic;

namespace AccountRowIntervalUnit
{
    /// <summary>The account intervals of a data row (its owner).</summary>
    [Borland.Delphi.TUnitName("AccountRowIntervalUnit")]
    public partial class TRowAccountIntervalList
    {
        internal readonly object FOwner;
        internal readonly List<TRowAccountInterval> FList = new List<TRowAccountInterval>();

        public TRowAccountIntervalList(object aOwner)
        {
            FOwner = aOwner;
        }

        public int Count
        {
            get { return FList.Count; }
        }

        public TRowAccountInterval this[int Index]
        {
            get { return FList[Index]; }
        }

        public void Add(TRowAccountInterval aInterval)
        {
            // Set before the interval is stored, so its Owner is the row from the moment it is in
            // the list.
            aInterval.Owner = FOwner;
            FList.Add(aInterval);
        }

        public void Clear()
        {
            FList.Clear();
        }
    }
}
