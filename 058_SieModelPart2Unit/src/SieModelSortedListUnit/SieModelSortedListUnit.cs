/*
 * Class references for the sorted-list base TSieModelSortedList, for the collections built on it,
 * and for the year, journal, entry, balance and compare classes, each nested inside the type it
 * describes. Each nested class stores its outer type handle in FInstanceTypeHandle and offers
 * factory methods that call the outer constructors with the same arguments. In its static
 * constructor, each one assigns a new instance of itself to a static field and then forces the
 * outer type's static constructor. The collection references derive from TSieModelSortedList.m and
 * set FClassParent to m.js, giving a parent chain from each collection to TSieModelSortedList and
 * then to TSortedObjectList.
 */
using System;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;
using SortedObjectListUnit;

namespace SieModelSortedListUnit
{
	[TUnitName("SieModelSortedListUnit")]
	public partial class TSieModelSortedList : TSortedObjectList
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public partial class m : TSortedObjectList.__nfc644e9d1568c363e14b4e80
		{
			/// <summary>
			/// Points this reference at TSieModelSortedList and sets its parent to
			/// TSortedObjectList's reference, read from
			/// TSortedObjectList.__nfc644e9d1568c363e14b4e80.__nb235c1e93c71e7796b98d39c.
			/// </summary>
			public m()
			{
				FInstanceTypeHandle = typeof(TSieModelSortedList).TypeHandle;
				FClassParent = TSortedObjectList.__nfc644e9d1568c363e14b4e80.__nb235c1e93c71e7796b98d39c;
			}

			/// <summary>
			/// DefaultParameterValue marks null as the default owner; the owner Component is passed
			/// unchanged to the TSieModelSortedList constructor.
			/// </summary>
			public virtual Object __n44d8890f883820620ec58307([DefaultParameterValue(null)]System.ComponentModel.Component AOwner)
			{
				Object result = new TSieModelSortedList(AOwner);
				return result;
			}

			/// <summary>
			/// Assigns the m created here to js, which the collection references below read as
			/// their parent, then forces TSieModelSortedList's static constructor.
			/// </summary>
			static m()
			{
				js = new m();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSieModelSortedList).TypeHandle);
            }
		}
	}
}

namespace SieModelPart2Unit
{
	[TUnitName("SieModelPart2Unit")]
	public partial class TSieObjectCollection : SieModelSortedListUnit.TSieModelSortedList
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public partial class q : SieModelSortedListUnit.TSieModelSortedList.m
		{
			/// <summary>
			/// The base constructor m() runs first and sets both fields for TSieModelSortedList;
			/// this body then overwrites them, so a q ends up with TSieObjectCollection's handle
			/// and with js, an m instance, as its parent.
			/// </summary>
			public q()
			{
				FInstanceTypeHandle = typeof(TSieObjectCollection).TypeHandle;
				FClassParent = SieModelSortedListUnit.TSieModelSortedList.m.js;
			}

			/// <summary>
			/// Takes the same owner parameter as m's factory and builds a TSieObjectCollection.
			/// </summary>
			public virtual Object __n44d8890f883820620ec58307([DefaultParameterValue(null)]System.ComponentModel.Component AOwner)
			{
				Object result = new TSieObjectCollection(AOwner);
				return result;
			}

			/// <summary>
			/// Assigns the new q to jw, then forces TSieObjectCollection's static constructor, so
			/// touching the reference alone initializes that class.
			/// </summary>
			static q()
			{
				jw = new q();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSieObjectCollection).TypeHandle);
            }
		}
	}
}

namespace SieModelPart2Unit
{
	[TUnitName("SieModelPart2Unit")]
	public partial class TSortSIEFunctions
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public partial class r : TClass
		{
			/// <summary>
			/// r derives from TClass directly and sets no FClassParent here, unlike the collection
			/// references.
			/// </summary>
			public r()
			{
				FInstanceTypeHandle = typeof(TSortSIEFunctions).TypeHandle;
			}

			/// <summary>
			/// TSortSIEFunctions is built with its parameterless constructor; no owner is involved.
			/// </summary>
			public virtual Object __n44d8890f883820620ec58307()
			{
				Object result = new TSortSIEFunctions();
				return result;
			}

			static r()
			{
				// Assigns the r created here to jx before forcing TSortSIEFunctions's static
				// constructor.
				jx = new r();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSortSIEFunctions).TypeHandle);
            }
		}
	}
}

namespace SieModelPart2Unit
{
	[TUnitName("SieModelPart2Unit")]
	public partial class TFinancialYear : IDisposable
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public partial class s : __na21253d601aa31a4612b438b
		{
			/// <summary>
			/// s derives from __na21253d601aa31a4612b438b rather than TClass and only records
			/// TFinancialYear's handle.
			/// </summary>
			public s()
			{
				FInstanceTypeHandle = typeof(TFinancialYear).TypeHandle;
			}

			/// <summary>
			/// In this owner-only factory, AOwner is an untyped Object passed straight to the
			/// TFinancialYear constructor.
			/// </summary>
			public virtual Object __n44d8890f883820620ec58307(Object AOwner)
			{
				Object result = new TFinancialYear(AOwner);
				return result;
			}

			/// <summary>
			/// The second factory adds AUniqueId2 and AState and forwards all three to the matching
			/// TFinancialYear constructor; AState is marked with cu.my as its default.
			/// </summary>
			public virtual Object __n4fd3c52c490aa2c3b917b198(Object AOwner, int AUniqueId2, [In][DefaultParameterValue(cu.my)]cu AState)
			{
				Object result = new TFinancialYear(AOwner, AUniqueId2, AState);
				return result;
			}

			static s()
			{
				// Assigns the new s to jy, then forces TFinancialYear's static constructor.
				jy = new s();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFinancialYear).TypeHandle);
            }
		}
	}
}

namespace SieModelPart2Unit
{
	[TUnitName("SieModelPart2Unit")]
	public partial class TJournalCollection : SieModelSortedListUnit.TSieModelSortedList
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public partial class t : SieModelSortedListUnit.TSieModelSortedList.m
		{
			/// <summary>
			/// Follows the same order as q: m's constructor runs first, then this body replaces the
			/// handle with TJournalCollection's and sets the parent to m.js.
			/// </summary>
			public t()
			{
				FInstanceTypeHandle = typeof(TJournalCollection).TypeHandle;
				FClassParent = SieModelSortedListUnit.TSieModelSortedList.m.js;
			}

			public virtual Object __n44d8890f883820620ec58307([DefaultParameterValue(null)]System.ComponentModel.Component AOwner)
			{
				Object result = new TJournalCollection(AOwner);
				return result;
			}

			static t()
			{
				// Assigns the t created here to jz, then initializes TJournalCollection.
				jz = new t();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TJournalCollection).TypeHandle);
            }
		}
	}
}

namespace SieModelPart2Unit
{
	[TUnitName("SieModelPart2Unit")]
	public partial class TJournal : IDisposable
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public partial class u : __na21253d601aa31a4612b438b
		{
			/// <summary>
			/// u records TJournal's handle; its factories need a TFinancialYear owner, whereas the
			/// TFinancialYear, TJournalEntry and TLedgerEntry factories accept any Object.
			/// </summary>
			public u()
			{
				FInstanceTypeHandle = typeof(TJournal).TypeHandle;
			}

			public virtual Object __n44d8890f883820620ec58307(TFinancialYear AOwner)
			{
				Object result = new TJournal(AOwner);
				return result;
			}

			/// <summary>
			/// AState is of type co, with co.ms marked as its default; AOwner and AUniqueId2 are
			/// passed through unchanged.
			/// </summary>
			public virtual Object __n4fd3c52c490aa2c3b917b198(TFinancialYear AOwner, int AUniqueId2, [In][DefaultParameterValue(co.ms)]co AState)
			{
				Object result = new TJournal(AOwner, AUniqueId2, AState);
				return result;
			}

			static u()
			{
				// Assigns the new u to ka, then forces TJournal's static constructor.
				ka = new u();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TJournal).TypeHandle);
            }
		}
	}
}

namespace SieModelJournalEntryUnit
{
	[TUnitName("SieModelJournalEntryUnit")]
	public partial class TJournalEntryCollection : SieModelSortedListUnit.TSieModelSortedList
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public partial class v : SieModelSortedListUnit.TSieModelSortedList.m
		{
			/// <summary>
			/// After m's constructor runs, this body rebinds the reference to
			/// TJournalEntryCollection and sets its parent to m.js.
			/// </summary>
			public v()
			{
				FInstanceTypeHandle = typeof(TJournalEntryCollection).TypeHandle;
				FClassParent = SieModelSortedListUnit.TSieModelSortedList.m.js;
			}

			public virtual Object __n44d8890f883820620ec58307([DefaultParameterValue(null)]System.ComponentModel.Component AOwner)
			{
				Object result = new TJournalEntryCollection(AOwner);
				return result;
			}

			static v()
			{
				// Assigns the v created here to kb, then initializes TJournalEntryCollection.
				kb = new v();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TJournalEntryCollection).TypeHandle);
            }
		}
	}
}

namespace SieModelJournalEntryUnit
{
	[TUnitName("SieModelJournalEntryUnit")]
	public partial class TCompareJournalEntry
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public partial class w : TClass
		{
			/// <summary>
			/// w records TCompareJournalEntry's handle; like r, it derives from TClass and has only
			/// a parameterless factory.
			/// </summary>
			public w()
			{
				FInstanceTypeHandle = typeof(TCompareJournalEntry).TypeHandle;
			}

			public virtual Object __n44d8890f883820620ec58307()
			{
				Object result = new TCompareJournalEntry();
				return result;
			}

			static w()
			{
				// Assigns the new w to kc, then forces TCompareJournalEntry's static constructor.
				kc = new w();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCompareJournalEntry).TypeHandle);
            }
		}
	}
}

namespace SieModelJournalEntryUnit
{
	[TUnitName("SieModelJournalEntryUnit")]
	public partial class TJournalEntry : IDisposable
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public partial class x : TClass
		{
			/// <summary>
			/// x derives from TClass, although the neighbouring TFinancialYear and TJournal
			/// references use __na21253d601aa31a4612b438b.
			/// </summary>
			public x()
			{
				FInstanceTypeHandle = typeof(TJournalEntry).TypeHandle;
			}

			public virtual Object __n44d8890f883820620ec58307(Object AOwner)
			{
				Object result = new TJournalEntry(AOwner);
				return result;
			}

			/// <summary>
			/// AState takes TUniqueIdMarker.Default as its marked default; all three arguments go
			/// unchanged to the TJournalEntry constructor.
			/// </summary>
			public virtual Object __n4fd3c52c490aa2c3b917b198(Object AOwner, int AUniqueId2, [In][DefaultParameterValue(TUniqueIdMarker.Default)]TUniqueIdMarker AState)
			{
				Object result = new TJournalEntry(AOwner, AUniqueId2, AState);
				return result;
			}

			static x()
			{
				// Assigns the new x to kd, then initializes TJournalEntry.
				kd = new x();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TJournalEntry).TypeHandle);
            }
		}
	}
}

namespace SieModelLedgerEntryUnit
{
	[TUnitName("SieModelLedgerEntryUnit")]
	public partial class TLedgerEntryCollection : SieModelSortedListUnit.TSieModelSortedList
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public partial class y : SieModelSortedListUnit.TSieModelSortedList.m
		{
			/// <summary>
			/// Same ordering as the other collection references, ending with
			/// TLedgerEntryCollection's handle and m.js as parent.
			/// </summary>
			public y()
			{
				FInstanceTypeHandle = typeof(TLedgerEntryCollection).TypeHandle;
				FClassParent = SieModelSortedListUnit.TSieModelSortedList.m.js;
			}

			public virtual Object __n44d8890f883820620ec58307([DefaultParameterValue(null)]System.ComponentModel.Component AOwner)
			{
				Object result = new TLedgerEntryCollection(AOwner);
				return result;
			}

			static y()
			{
				// Assigns the y created here to ke, then forces TLedgerEntryCollection's static
				// constructor.
				ke = new y();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TLedgerEntryCollection).TypeHandle);
            }
		}
	}
}

namespace SieModelLedgerEntryUnit
{
	[TUnitName("SieModelLedgerEntryUnit")]
	public partial class TCompareLedgerEntry
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public partial class z : TClass
		{
			/// <summary>
			/// z records TCompareLedgerEntry's handle and derives from TClass, mirroring w.
			/// </summary>
			public z()
			{
				FInstanceTypeHandle = typeof(TCompareLedgerEntry).TypeHandle;
			}

			public virtual Object __n44d8890f883820620ec58307()
			{
				Object result = new TCompareLedgerEntry();
				return result;
			}

			static z()
			{
				// Assigns the new z to kf, then initializes TCompareLedgerEntry.
				kf = new z();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCompareLedgerEntry).TypeHandle);
            }
		}
	}
}

namespace SieModelLedgerEntryUnit
{
	[TUnitName("SieModelLedgerEntryUnit")]
	public partial class TLedgerEntry
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public partial class aa : TClass
		{
			/// <summary>
			/// aa records TLedgerEntry's handle; its two factories mirror x's, with an Object
			/// owner.
			/// </summary>
			public aa()
			{
				FInstanceTypeHandle = typeof(TLedgerEntry).TypeHandle;
			}

			public virtual Object __n44d8890f883820620ec58307(Object AOwner)
			{
				Object result = new TLedgerEntry(AOwner);
				return result;
			}

			/// <summary>
			/// Forwards AOwner, AUniqueId2 and AState to the TLedgerEntry constructor, with
			/// TUniqueIdMarker.Default marked as AState's default.
			/// </summary>
			public virtual Object __n4fd3c52c490aa2c3b917b198(Object AOwner, int AUniqueId2, [In][DefaultParameterValue(TUniqueIdMarker.Default)]TUniqueIdMarker AState)
			{
				Object result = new TLedgerEntry(AOwner, AUniqueId2, AState);
				return result;
			}

			static aa()
			{
				// Assigns the aa created here to kg, then forces TLedgerEntry's static
				// constructor.
				kg = new aa();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TLedgerEntry).TypeHandle);
            }
		}
	}
}

namespace SieModelPart2Unit
{
	[TUnitName("SieModelPart2Unit")]
	public partial class TOpeningBalanceCollection : SieModelSortedListUnit.TSieModelSortedList
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public partial class ab : SieModelSortedListUnit.TSieModelSortedList.m
		{
			/// <summary>
			/// The m constructor runs first, then this body rebinds the reference to
			/// TOpeningBalanceCollection with m.js as parent.
			/// </summary>
			public ab()
			{
				FInstanceTypeHandle = typeof(TOpeningBalanceCollection).TypeHandle;
				FClassParent = SieModelSortedListUnit.TSieModelSortedList.m.js;
			}

			public virtual Object __n44d8890f883820620ec58307([DefaultParameterValue(null)]System.ComponentModel.Component AOwner)
			{
				Object result = new TOpeningBalanceCollection(AOwner);
				return result;
			}

			static ab()
			{
				// Assigns the new ab to kh, then initializes TOpeningBalanceCollection.
				kh = new ab();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOpeningBalanceCollection).TypeHandle);
            }
		}
	}
}

namespace SieModelPart2Unit
{
	[TUnitName("SieModelPart2Unit")]
	public partial class TOpeningBalance
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public partial class ac : TClass
		{
			/// <summary>
			/// ac records TOpeningBalance's handle; unlike the entry references, none of its
			/// factories takes an owner.
			/// </summary>
			public ac()
			{
				FInstanceTypeHandle = typeof(TOpeningBalance).TypeHandle;
			}

			/// <summary>
			/// Builds a TOpeningBalance from AUniqueId2 and AState alone; the factory below uses
			/// the parameterless constructor instead.
			/// </summary>
			public virtual Object __n4fd3c52c490aa2c3b917b198(int AUniqueId2, [In][DefaultParameterValue(TUniqueIdMarker.Default)]TUniqueIdMarker AState)
			{
				Object result = new TOpeningBalance(AUniqueId2, AState);
				return result;
			}

			public virtual Object __n44d8890f883820620ec58307()
			{
				Object result = new TOpeningBalance();
				return result;
			}

			static ac()
			{
				// Assigns the ac created here to ki, then forces TOpeningBalance's static
				// constructor.
				ki = new ac();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOpeningBalance).TypeHandle);
            }
		}
	}
}

namespace SieModelPart2Unit
{
	[TUnitName("SieModelPart2Unit")]
	public partial class TClosingBalanceCollection : SieModelSortedListUnit.TSieModelSortedList
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public partial class ad : SieModelSortedListUnit.TSieModelSortedList.m
		{
			/// <summary>
			/// Ends with TClosingBalanceCollection's handle and m.js as parent, after m's
			/// constructor has set its own values first.
			/// </summary>
			public ad()
			{
				FInstanceTypeHandle = typeof(TClosingBalanceCollection).TypeHandle;
				FClassParent = SieModelSortedListUnit.TSieModelSortedList.m.js;
			}

			public virtual Object __n44d8890f883820620ec58307([DefaultParameterValue(null)]System.ComponentModel.Component AOwner)
			{
				Object result = new TClosingBalanceCollection(AOwner);
				return result;
			}

			static ad()
			{
				// Assigns the new ad to kj, then initializes TClosingBalanceCollection.
				kj = new ad();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TClosingBalanceCollection).TypeHandle);
            }
		}
	}
}

namespace SieModelPart2Unit
{
	[TUnitName("SieModelPart2Unit")]
	public partial class TClosingBalance
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public partial class ae : TClass
		{
			public ae()
			{
				FInstanceTypeHandle = typeof(TClosingBalance).TypeHandle;
			}

			/// <summary>
			/// Offers the same two owner-less factories as TOpeningBalance's reference, building a
			/// TClosingBalance instead.
			/// </summary>
			public virtual Object __n4fd3c52c490aa2c3b917b198(int AUniqueId2, [In][DefaultParameterValue(TUniqueIdMarker.Default)]TUniqueIdMarker AState)
			{
				Object result = new TClosingBalance(AUniqueId2, AState);
				return result;
			}

			public virtual Object __n44d8890f883820620ec58307()
			{
				Object result = new TClosingBalance();
				return result;
			}

			static ae()
			{
				// Assigns the ae created here to kk, then forces TClosingBalance's static
				// constructor, so touching the reference alone initializes that class.
				kk = new ae();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TClosingBalance).TypeHandle);
            }
		}
	}
}
