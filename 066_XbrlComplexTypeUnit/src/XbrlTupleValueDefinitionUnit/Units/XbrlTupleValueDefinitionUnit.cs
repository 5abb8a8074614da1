/*
 * Static initializer whose constructor runs the class constructors of the System, Contnrs,
 * XmlIntf, XbrlPackageTypes, XbrlValueBaseUnit, XbrlValueDefinitionUnit,
 * XbrlExportElementSettingUnit, XbrlInstanceUnit, XbrlInstanceValueUnit, XbrlExportSettingsUnit,
 * SysUtils and Variants unit classes in the listed order, then calls the empty Execute.
 */
using System.Runtime.CompilerServices;

namespace XbrlTupleValueDefinitionUnit.Units
{
	
	public static class XbrlTupleValueDefinitionUnit
	{
		static XbrlTupleValueDefinitionUnit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(XbrlTupleValueDefinitionUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Contnrs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(XbrlPackageTypes.Units.XbrlPackageTypes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(XbrlValueBaseUnit.Units.XbrlValueBaseUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(XbrlValueDefinitionUnit.Units.XbrlValueDefinitionUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(XbrlExportElementSettingUnit.Units.XbrlExportElementSettingUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(XbrlInstanceUnit.Units.XbrlInstanceUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(XbrlInstanceValueUnit.Units.XbrlInstanceValueUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(XbrlExportSettingsUnit.Units.XbrlExportSettingsUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
			// Runs only after every class constructor listed above has returned.
			Execute();
		}
		/// <summary>
		/// The body is empty; an outside call first triggers the static constructor, so it forces
		/// that initialization to happen.
		/// </summary>
		public static void Execute()
		{
		}
	}
}
