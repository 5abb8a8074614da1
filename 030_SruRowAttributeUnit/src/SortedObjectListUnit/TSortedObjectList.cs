using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace SortedObjectListUnit
{
	[TUnitName("SortedObjectListUnit")]
	public delegate int TCompareEvent(object Item1, object Item2);

	/// <summary>
	/// An object list ordered by CompareEvent while Sorted; Search finds an item's place by the
	/// same compare (binary while sorted, from the start otherwise).
	/// </summary>
	[TUnitName("SortedObjectListUnit")]
	public partial class TSortedObjectList : TObjectList
	{
		internal TCompareEvent FCompareEvent;
		internal bool FSorted = true;
		public TDuplicates Duplicates = TDuplicates.dupAccept;

		public TSortedObjectList() : base()
		{
		}

		public TSortedObjectList(TCompareEvent aCompareEvent) : base()
		{
			FCompareEvent = aCompareEvent;
		}

		public TCompareEvent CompareEvent
		{
			get { return FCompareEvent; }
			set { FCompareEvent = value; }
		}

		public bool Sorted
		{
			get { return FSorted; }
			set
			{
				if (value && !FSorted)
					Sort();
				FSorted = value;
			}
		}

		public void Sort()
		{
			base.Sort(new TListSortCompare(Compare));
		}

		/// <summary>
		/// The order of the list: CompareEvent, unless a descendant compares its items itself.
		/// </summary>
		public virtual int Compare(object Item1, object Item2)
		{
			return FCompareEvent(Item1, Item2);
		}

		/// <summary>
		/// True when an item comparing equal to Item is in the list; Index is its position, or the
		/// position Item would take.
		/// </summary>
		public bool Search(object Item, ref int Index)
		{
			if (!FSorted)
			{
				for (int I = 0; I < Count; I++)
				{
					if (Compare(get_Items(I), Item) == 0)
					{
						Index = I;
						return true;
					}
				}
				Index = Count;
				return false;
			}
			int L = 0;
			int H = Count - 1;
			bool Result = false;
			while (L <= H)
			{
				int I = (L + H) >> 1;
				int C = Compare(get_Items(I), Item);
				if (C < 0)
					L = I + 1;
				else
				{
					H = I - 1;
					if (C == 0)
					{
						Result = true;
						L = I;
					}
				}
			}
			Index = L;
			return Result;
		}

		public override int Add(object Item)
		{
			if (!FSorted)
			{
				if (Duplicates != TDuplicates.dupAccept)
				{
					int J = 0;
					if (Search(Item, ref J))
					{
						if (Duplicates == TDuplicates.dupError)
							throw new EListError("List does not allow duplicates");
						return J;
					}
				}
				return base.Add(Item);
			}
			int Index = 0;
			if (Search(Item, ref Index))
			{
				if (Duplicates == TDuplicates.dupIgnore)
					return Index;
				if (Duplicates == TDuplicates.dupError)
					throw new EListError("List does not allow duplicates");
			}
			base.Insert(Index, Item);
			return Index;
		}
	}
}
