using System.Collections.Generic;

namespace DelfTypesUnit
{
    /// <summary>A list of instance (or enclosure) numbers, in the order added.</summary>
    public partial class TDelfInstanceList
    {
        readonly List<int> FItems = new List<int>();

        public int Count
        {
            get { return FItems.Count; }
        }

        public int get_Instance(int Index)
        {
            return FItems[Index];
        }

        public void Add(int Instance)
        {
            FItems.Add(Instance);
        }

        /// <summary>Removes the number Instance (not the item at that index); nothing when the list does not hold it.</summary>
        public void Delete(int Instance)
        {
            FItems.Remove(Instance);
        }

        public void Clear()
        {
            FItems.Clear();
        }

        public void Dispose()
        {
        }

        public void Free()
        {
            Borland.Delphi.TObjectHelper.Free(this);
        }
    }
}
