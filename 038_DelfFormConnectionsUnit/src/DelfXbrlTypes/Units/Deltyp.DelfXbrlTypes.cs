/*
 * Makes a fixed set of units initialise when this unit class is first used. The static constructor
 * calls RuntimeHelpers.RunClassConstructor on the system, container, string, variant and XML units
 * and on several XBRL value and package units, so their static state is ready before code that
 * needs this unit runs. The runtime runs each type's static constructor at most once, so a unit
 * that is already initialised is not run again.
 */
using System.Runtime.CompilerServices;
using Borland.Vcl.Units;
namespace DelfXbrlTypes.Units
{
	public sealed class DelfXbrlTypes
	{
		public static void qs()
		{
		}
		/// <summary>
		/// Holds one private field of each of the four XBRL definition types; nothing in this file
		/// reads them.
		/// </summary>
		private sealed class UnitTypes
		{
			private TDelfXbrlValueDefinition TDelfXbrlValueDefinition;

			private TDelfXbrlValueDefinitionList TDelfXbrlValueDefinitionList;

			private TDelfXbrlTupleValueDefinition TDelfXbrlTupleValueDefinition;

			private TDelfXbrlTupleValueDefinitionList TDelfXbrlTupleValueDefinitionList;
		}
		/// <summary>
		/// Runs once, on first access to the class, and initialises the listed units in the order
		/// written.
		/// </summary>
		static DelfXbrlTypes()
		{
			RuntimeHelpers.RunClassConstructor(typeof(DelfXbrlTypes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Contnrs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(XbrlValueDefinitionUnit.Units.XbrlValueDefinitionUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(XbrlTupleValueDefinitionUnit.Units.XbrlTupleValueDefinitionUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(StrUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(XmlIntf).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(XmlDoc).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CyveviaSystemUtils.Units.CyveviaSystemUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(XbrlPackageTypes.Units.XbrlPackageTypes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(XbrlValueBaseUnit.Units.XbrlValueBaseUnit).TypeHandle);
			qs();
		}
	}
}
