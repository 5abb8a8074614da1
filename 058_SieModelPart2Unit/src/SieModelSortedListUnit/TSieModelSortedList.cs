using System.ComponentModel;
using SortedObjectListUnit;

namespace SieModelSortedListUnit
{
	/// <summary>
	/// The base of the SIE model's collections: a sorted list that owns (frees) its items. Each
	/// collection orders its items itself (Compare), so Search finds an item by the same key.
	/// </summary>
	[Borland.Delphi.TUnitName("SieModelSortedListUnit")]
	public partial class TSieModelSortedList : TSortedObjectList
	{
		public TSieModelSortedList(Component AOwner) : base()
		{
		}

		/// <summary>The order of the items that carry a model-wide UniqueId2.</summary>
		public static int CompareUniqueId2(int AUniqueId2, int BUniqueId2)
		{
			return AUniqueId2.CompareTo(BUniqueId2);
		}
	}
}
