/*
 * Forces the type initializers of the listed Delphi runtime, VCL and helper units to run, in a
 * fixed order, the first time CalcDialogUnit is touched, then calls an empty Initialization hook.
 * The nested UnitTypes class only declares static fields typed TCalcStatus and TCalcDialog, and
 * nothing in this file reads them.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters;
using System.Drawing;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Vcl.Design;
using Borland.Vcl.Design.DesignIntf;
using CyveviaSpinUnit.Units;
using CYVEVIASettingsUnit.Units;
using HelpSystemUnit.Units;
using IDelphiFormServiceUnit.Units;

namespace CalcDialogUnit.Units {
	public sealed class CalcDialogUnit {
		static CalcDialogUnit() {
			// The runtime does not re-enter a type initializer that is already running on the same
			// thread, so this first call returns at once.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CalcDialogUnit).TypeHandle);
			// The runtime runs each initializer at most once, so any unit already initialized here
			// or elsewhere is skipped.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Buttons).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CYVEVIASettingsUnit.Units.CYVEVIASettingsUnit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(HelpSystemUnit.Units.HelpSystemUnit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IDelphiFormServiceUnit.Units.IDelphiFormServiceUnit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
			// Runs last, after every unit above has been initialized; its body is empty.
			Initialization();
		}

		public static void Initialization() {
		}

		private static class UnitTypes {
			private static TCalcStatus TCalcStatus;
			private static TCalcDialog TCalcDialog;
		}
	}
}
