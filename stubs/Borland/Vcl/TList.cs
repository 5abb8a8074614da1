// Stand-in for Borland.Vcl's TList: Delphi's list of object references with its Items accessors.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Borland.Vcl
{
    public delegate int TListSortCompare(object Item1, object Item2);

    public class TList : IDisposable, IEnumerable
    {
        protected internal readonly List<object> FList = new List<object>();

        public TList() { }

        /// <summary>laCopy: this list becomes a copy of ListA (ListB is for the other operations).</summary>
        public void Assign(TList ListA, TListAssignOp AOperator, TList ListB)
        {
            if (AOperator == TListAssignOp.laCopy)
            {
                Clear();
                for (int I = 0; I < ListA.Count; I++)
                    Add(ListA.get_Items(I));
            }
        }

        public int Count { get { return FList.Count; } }

        public object this[int Index]
        {
            get { return get_Items(Index); }
            set { set_Items(Index, value); }
        }

        /// <summary>The items as Delphi's Items array property reads them (Items[i]).</summary>
        public TList Items { get { return this; } }

        /// <summary>The items as Delphi's List (the list's array of items) reads them (List[i]).</summary>
        public TList List { get { return this; } }

        public object get_Items(int Index)
        {
            if (Index < 0 || Index >= FList.Count)
                throw new EListError("List index out of bounds (" + Index + ")");
            return FList[Index];
        }

        public virtual void set_Items(int Index, object Value)
        {
            if (Index < 0 || Index >= FList.Count)
                throw new EListError("List index out of bounds (" + Index + ")");
            // No Notify here, unlike the VCL's TList, which reports the replaced item as deleted
            // and the new one as added.
            FList[Index] = Value;
        }

        public virtual int Add(object Item)
        {
            FList.Add(Item);
            // Notify runs even for a null item, unlike the VCL, which notifies only non-nil items.
            Notify(Item, TListNotification.lnAdded);
            return FList.Count - 1;
        }

        public virtual void Insert(int Index, object Item)
        {
            FList.Insert(Index, Item);
            Notify(Item, TListNotification.lnAdded);
        }

        /// <summary>Called after an item was added, or taken out of the list (deleted or extracted).</summary>
        protected virtual void Notify(object Ptr, TListNotification Action)
        {
        }

        public int IndexOf(object Item)
        {
            return FList.IndexOf(Item);
        }

        public virtual int Remove(object Item)
        {
            int I = FList.IndexOf(Item);
            if (I >= 0)
                Delete(I);
            return I;
        }

        public virtual void Delete(int Index)
        {
            if (Index < 0 || Index >= FList.Count)
                throw new EListError("List index out of bounds (" + Index + ")");
            object Item = FList[Index];
            FList.RemoveAt(Index);
            Notify(Item, TListNotification.lnDeleted);
        }

        public object Extract(object Item)
        {
            int I = FList.IndexOf(Item);
            if (I < 0)
                return null;
            FList.RemoveAt(I);
            Notify(Item, TListNotification.lnExtracted);
            return Item;
        }

        public virtual void Clear()
        {
            for (int I = FList.Count - 1; I >= 0; I--)
            {
                object Item = FList[I];
                FList.RemoveAt(I);
                Notify(Item, TListNotification.lnDeleted);
            }
        }

        /// <summary>
        /// An index out of range throws ArgumentOutOfRangeException in this stub, unlike the VCL,
        /// which raises EListError.
        /// </summary>
        public void Exchange(int Index1, int Index2)
        {
            object T = FList[Index1];
            FList[Index1] = FList[Index2];
            FList[Index2] = T;
        }

        /// <summary>
        /// Items that compare equal keep their order in this stub, unlike the VCL's quicksort.
        /// </summary>
        public void Sort(TListSortCompare Compare)
        {
            // Insertion sort by the caller's compare.
            for (int I = 1; I < FList.Count; I++)
            {
                object X = FList[I];
                int J = I - 1;
                while (J >= 0 && Compare(FList[J], X) > 0)
                {
                    FList[J + 1] = FList[J];
                    J--;
                }
                FList[J + 1] = X;
            }
        }

        public IEnumerator GetEnumerator() { return FList.GetEnumerator(); }

        public void Free() { Dispose(); }

        protected internal bool Disposed_;

        /// <summary>The destructor: a descendant frees its own objects, then calls the inherited one.</summary>
        public virtual void Destroy() { Clear(); }

        public virtual void Dispose() { Destroy(); }
    }

    public class EListError : Exception { public EListError(string Msg) : base(Msg) { } }
}
