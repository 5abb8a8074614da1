/*
 * Holds one table that pairs an internal version string with the version text shown to users.
 * Loading the class first runs the class constructors of the units it depends on, and then runs
 * its own init hook, which is empty.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using AuditStorageUnit.Units;
using BaseAppStorageUnit.Units;
using MvModelUnit.Units;

namespace BetaVersionHandlerUnit.Units
{
	public sealed class BetaVersionHandlerUnit
	{
		public static readonly TBetaVersionMapping[] cBetaVersionMappingList = new TBetaVersionMapping[] { new TBetaVersionMapping { Internal = "2022.1", Visual = "2022.1 BETA" } };

		/// <summary>
		/// The dependent units are initialized in this fixed order before the local init hook, so
		/// their static state exists before anything here can use it.
		/// </summary>
		static BetaVersionHandlerUnit()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AuditStorageUnit.Units.AuditStorageUnit).TypeHandle);
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BaseAppStorageUnit.Units.BaseAppStorageUnit).TypeHandle);
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvModelUnit.Units.MvModelUnit).TypeHandle);
			BetaVersionHandlerUnit_init();
		}

		public static void BetaVersionHandlerUnit_init()
		{
		}
	}
}
