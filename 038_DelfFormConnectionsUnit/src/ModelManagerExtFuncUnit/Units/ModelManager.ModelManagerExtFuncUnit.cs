/*
 * Makes the units that the model manager's external functions depend on initialise when this unit
 * class is first used. The static constructor calls RuntimeHelpers.RunClassConstructor on each
 * listed type: system, class, variant, control, date and container units, plus the messages,
 * external-function, stack, model, view, form, interface, type and thread-stack units. The runtime
 * runs any static constructor at most once, so a unit that other code has already initialised is
 * not run again, and the order written here only decides which of the not-yet-initialised units
 * starts first.
 */
using System.Runtime.CompilerServices;
using Borland.Vcl.Units;
namespace ModelManagerExtFuncUnit.Units
{
	public sealed class ModelManagerExtFuncUnit
	{
		public static void rn()
		{
		}
		/// <summary>
		/// Names the external-functions type and the ask-function type in private fields; nothing
		/// in this file reads them.
		/// </summary>
		private sealed class UnitTypes
		{
			private TModelManagerExternalFunctions TModelManagerExternalFunctions;

			private TAskFuncExternalFunction TAskFuncExternalFunction;
		}
		/// <summary>
		/// Runs once, on first access to this class, before any of its members are used.
		/// </summary>
		static ModelManagerExtFuncUnit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ModelManagerExtFuncUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CYVEVIAMessagesUnit.Units.CYVEVIAMessagesUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DelfExternalFunctionUnit.Units.DelfExternalFunctionUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DateUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SimpleObjects.Units.SimpleObjects).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DelfStackUnit.Units.DelfStackUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DelfModelManagerUnit.Units.DelfModelManagerUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DelfModelUnit.Units.DelfModelUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DelfViewUnit.Units.DelfViewUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DelfInterfaceUnit.Units.DelfInterfaceUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DelfFormsUnit.Units.DelfFormsUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DelfTypesUnit.Units.DelfTypesUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Contnrs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DelfViewBridgeUnit.Units.DelfViewBridgeUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ThreadStackUnit.Units.ThreadStackUnit).TypeHandle);
			rn();
		}
	}
}
