/*
 * Static initializer whose constructor makes the System, Classes, Contnrs, XmlIntf, SysUtils,
 * XmlDoc and XmlDom unit classes initialize in the listed order, then calls Execute, whose body is
 * empty.
 */
using System.Runtime.CompilerServices;

namespace XbrlContextSegmentUnit.Units
{
	public static class XbrlContextSegmentUnit
	{
		static XbrlContextSegmentUnit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(XbrlContextSegmentUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Contnrs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlDoc).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlDom).TypeHandle);
			Execute();
		}
		/// <summary>
		/// An outside call to Execute first triggers the static constructor, so calling it forces
		/// the chain above to run.
		/// </summary>
		public static void Execute()
		{
		}
	}
}
