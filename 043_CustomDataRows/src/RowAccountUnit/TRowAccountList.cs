using System.Collections.Generic;

namespace RowAccountUnit
{
    /// <summary>The row accounts one account interval of a data row holds (its owner).</summary>
    [Borland.Delphi.TUnitName("RowAccountUnit")]
    public class TRowAccountList
    {
        internal readonly object FOwner;
        internal readonly List<TRowAccount> FList = new List<TRowAccount>();

        public TRowAccountList(object aOwner)
        {
            FOwner = aOwner;
        }

        public object Owner
        {
            get { return FOwner; }
        }

        public int Count
        {
            get { return FList.Count; }
        }

        public TRowAccount this[int Index]
        {
            get { return FList[Index]; }
        }

        public void Add(TRowAccount aRowAccount)
        {
            FList.Add(aRowAccount);
        }

        /// <summary>The index of the row account with the id aAccountId; -1 when the list has none.</summary>
        public int IndexOf(string aAccountId)
        {
            return FList.FindIndex(A => A.AccountId == aAccountId);
        }

        public void Delete(int Index)
        {
            FList.RemoveAt(Index);
        }
    }
}
