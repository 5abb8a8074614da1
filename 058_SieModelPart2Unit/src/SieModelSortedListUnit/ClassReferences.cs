/*
 * Gives each of these SIE model classes a nested class holding one public static field of that
 * same nested type, and gives the four object association classes a MetaClass each. Being
 * reference fields, they read as null until assigned. Each MetaClass creates its single shared
 * Instance when the type is first initialised, and passes its outer association class's runtime
 * type handle to the base constructor, so the four differ only in that handle.
 */
using Borland.Delphi;
using SortedObjectListUnit;

// The static fields that hold each class reference of the SIE model (their static constructors in
// SieModelSortedListUnit.cs and SieModelPart2Unit.FileInfoAndCompany.cs set them).
namespace SieModelSortedListUnit
{
	partial class TSieModelSortedList
	{
		partial class m
		{
			/// <summary>
			/// Every field here has this shape: public, static and not readonly, typed as the
			/// nested class that declares it, so any code can reassign it.
			/// </summary>
			public static m js;
		}
	}
}
namespace SieModelPart2Unit
{
	partial class TSieObjectCollection
	{
		partial class q
		{
			public static q jw;
		}
	}
}
namespace SieModelPart2Unit
{
	partial class TSortSIEFunctions
	{
		partial class r
		{
			public static r jx;
		}
	}
}
namespace SieModelPart2Unit
{
	partial class TFinancialYear
	{
		partial class s
		{
			public static s jy;
		}
	}
}
namespace SieModelPart2Unit
{
	partial class TJournalCollection
	{
		partial class t
		{
			public static t jz;
		}
	}
}
namespace SieModelPart2Unit
{
	partial class TJournal
	{
		partial class u
		{
			public static u ka;
		}
	}
}
namespace SieModelJournalEntryUnit
{
	partial class TJournalEntryCollection
	{
		partial class v
		{
			public static v kb;
		}
	}
}
namespace SieModelJournalEntryUnit
{
	partial class TCompareJournalEntry
	{
		partial class w
		{
			public static w kc;
		}
	}
}
namespace SieModelJournalEntryUnit
{
	partial class TJournalEntry
	{
		partial class x
		{
			public static x kd;
		}
	}
}
namespace SieModelLedgerEntryUnit
{
	partial class TLedgerEntryCollection
	{
		partial class y
		{
			public static y ke;
		}
	}
}
namespace SieModelLedgerEntryUnit
{
	partial class TCompareLedgerEntry
	{
		partial class z
		{
			public static z kf;
		}
	}
}
namespace SieModelLedgerEntryUnit
{
	partial class TLedgerEntry
	{
		partial class aa
		{
			public static aa kg;
		}
	}
}
namespace SieModelPart2Unit
{
	partial class TOpeningBalanceCollection
	{
		partial class ab
		{
			public static ab kh;
		}
	}
}
namespace SieModelPart2Unit
{
	partial class TOpeningBalance
	{
		partial class ac
		{
			public static ac ki;
		}
	}
}
namespace SieModelPart2Unit
{
	partial class TClosingBalanceCollection
	{
		partial class ad
		{
			public static ad kj;
		}
	}
}
namespace SieModelPart2Unit
{
	partial class TClosingBalance
	{
		partial class ae
		{
			public static ae kk;
		}
	}
}
namespace SieModelPart2Unit
{
	partial class TSieFileInfo
	{
		partial class o
		{
			public static o ju;
		}
	}
}
namespace SieModelPart2Unit
{
	partial class TSieCompany
	{
		partial class p
		{
			public static p jv;
		}
	}
}
namespace SieModelPart2Unit
{
	partial class TLedgerEntryObjectAssociation
	{
		/// <summary>
		/// ComVisible(false) hides the type from COM; CLSCompliant(false) exempts it from the
		/// Common Language Specification checks, which its underscore-led base name would fail.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class MetaClass : __na21253d601aa31a4612b438b
		{
			/// <summary>
			/// Readonly and initialised inline, so one instance per association class is built
			/// before first use and never swapped.
			/// </summary>
			public static readonly MetaClass Instance = new MetaClass();

			/// <summary>
			/// Passes typeof of the outer class, not of MetaClass, so the base receives the
			/// association class's handle.
			/// </summary>
			public MetaClass() : base(typeof(TLedgerEntryObjectAssociation).TypeHandle) { }
		}
	}

	partial class TBalanceObjectAssociation
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class MetaClass : __na21253d601aa31a4612b438b
		{
			public static readonly MetaClass Instance = new MetaClass();

			/// <summary>
			/// As above, with TBalanceObjectAssociation's handle; each of the four constructors
			/// must name its own outer class.
			/// </summary>
			public MetaClass() : base(typeof(TBalanceObjectAssociation).TypeHandle) { }
		}
	}

	partial class TObjectOpeningBalanceObjectAssociation
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class MetaClass : __na21253d601aa31a4612b438b
		{
			public static readonly MetaClass Instance = new MetaClass();

			public MetaClass() : base(typeof(TObjectOpeningBalanceObjectAssociation).TypeHandle) { }
		}
	}

	partial class TObjectClosingBalanceObjectAssociation
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class MetaClass : __na21253d601aa31a4612b438b
		{
			public static readonly MetaClass Instance = new MetaClass();

			public MetaClass() : base(typeof(TObjectClosingBalanceObjectAssociation).TypeHandle) { }
		}
	}

}
