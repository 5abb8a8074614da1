using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace SortedObjectListUnit
{
	public partial class TSortedObjectList
	{
		/// <summary>
		/// The class reference of TSortedObjectList, the parent that the class references of its
		/// descendants (the SIE model's sorted lists) name.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class __nfc644e9d1568c363e14b4e80 : __na21253d601aa31a4612b438b
		{
			public static __nfc644e9d1568c363e14b4e80 __nb235c1e93c71e7796b98d39c = new __nfc644e9d1568c363e14b4e80();

			public __nfc644e9d1568c363e14b4e80()
			{
				FInstanceTypeHandle = typeof(TSortedObjectList).TypeHandle;
			}
		}
	}
}
