/*
 * Static initializer whose constructor runs the class constructors of the System, Windows,
 * Messages, SysUtils, Variants, Classes, Graphics, Controls, Forms, Dialogs and StdCtrls units,
 * followed by the XbrlExportElementSettingUnit, XbrlPackageTypes and XbrlComplexTypeUnit unit
 * classes, in the listed order. Only after all of them have returned does it call Execute, whose
 * body is empty.
 */
using System.Runtime.CompilerServices;

namespace XbrlTupleChildValueFrameUnit.Units
{
	
	public static class XbrlTupleChildValueFrameUnit
	{
		static XbrlTupleChildValueFrameUnit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(XbrlTupleChildValueFrameUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(XbrlExportElementSettingUnit.Units.XbrlExportElementSettingUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(XbrlPackageTypes.Units.XbrlPackageTypes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(XbrlComplexTypeUnit.Units.XbrlComplexTypeUnit).TypeHandle);
			// Because this call comes last, it runs only after every listed class constructor,
			// including XbrlComplexTypeUnit's, has completed.
			Execute();
		}
		/// <summary>
		/// A call from outside the class first triggers the static constructor, so invoking this
		/// forces the whole chain to run.
		/// </summary>
		public static void Execute()
		{
		}
	}
}
