/*
 * Static initializer whose constructor makes the System, Contnrs, XbrlValueBaseUnit, XmlIntf,
 * XbrlValueDefinitionUnit, Variants, XbrlPackageTypes and Classes unit classes initialize in that
 * order, then calls Execute.
 */
using System.Runtime.CompilerServices;

namespace XbrlMandatoryElementUnit.Units
{
	
	public static class XbrlMandatoryElementUnit
	{
		static XbrlMandatoryElementUnit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(XbrlMandatoryElementUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Contnrs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(XbrlValueBaseUnit.Units.XbrlValueBaseUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(XbrlValueDefinitionUnit.Units.XbrlValueDefinitionUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(XbrlPackageTypes.Units.XbrlPackageTypes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			Execute();
		}
		/// <summary>
		/// The body is empty; an outside call only ensures that the static constructor chain above
		/// has run.
		/// </summary>
		public static void Execute()
		{
		}
	}
}
