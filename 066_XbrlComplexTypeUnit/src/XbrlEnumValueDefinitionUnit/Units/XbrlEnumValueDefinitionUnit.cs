/*
 * Static initializer whose constructor runs the class constructors of the System, Classes,
 * SortedObjectListUnit, XmlIntf, XbrlValueDefinitionUnit, Variants, XbrlValueBaseUnit and
 * XbrlPackageTypes unit classes in the listed order, then calls Execute.
 */
using System.Runtime.CompilerServices;

namespace XbrlEnumValueDefinitionUnit.Units
{
	
	public static class XbrlEnumValueDefinitionUnit
	{
		static XbrlEnumValueDefinitionUnit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(XbrlEnumValueDefinitionUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SortedObjectListUnit.Units.SortedObjectListUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(XbrlValueDefinitionUnit.Units.XbrlValueDefinitionUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(XbrlValueBaseUnit.Units.XbrlValueBaseUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(XbrlPackageTypes.Units.XbrlPackageTypes).TypeHandle);
			Execute();
		}
		/// <summary>
		/// The body is empty; calling it from outside only ensures that the static constructor
		/// above has finished.
		/// </summary>
		public static void Execute()
		{
		}
	}
}
