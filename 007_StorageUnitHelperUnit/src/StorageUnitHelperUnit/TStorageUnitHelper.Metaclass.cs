/*
 * Metaclass for TStorageUnitHelper: its static constructor creates the shared
 * StorageUnitHelperMeta and then forces TStorageUnitHelper's static initialization, each instance
 * records the helper's type handle, and CreateInstance returns a new helper built without
 * arguments.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace StorageUnitHelperUnit
{
	[TUnitNameAttribute("StorageUnitHelperUnit")]
	public partial class TStorageUnitHelper
	{
		[ComVisible(false), CLSCompliant(false)]
		public partial class TStorageUnitHelperMeta : __na21253d601aa31a4612b438b
		{
			static TStorageUnitHelperMeta() { StorageUnitHelperMeta = new TStorageUnitHelperMeta();  RuntimeHelpers.RunClassConstructor(typeof(TStorageUnitHelper).TypeHandle);}
			public TStorageUnitHelperMeta() { FInstanceTypeHandle = typeof(TStorageUnitHelper).TypeHandle; }
			public virtual object CreateInstance()
			{
				return new TStorageUnitHelper();
			}
		}
	}

}
