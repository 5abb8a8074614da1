/*
 * Forces the type initializers of this class and of the Delphi System, Messages, ComCtrls and
 * Controls units to run, in that order, when VelvoNex is first touched, then calls the empty
 * Initialization hook. The nested UnitTypes class only declares a static field typed
 * TCyveviaTabControl, and nothing here reads it.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Vcl.Design;
using Borland.Vcl.Design.DesignIntf;
using VelvoNex.Units;

namespace VelvoNex.Units {
	public sealed class VelvoNex {
		static VelvoNex() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(VelvoNex).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
			Initialization();
		}

		public static void Initialization() {
		}

		private static class UnitTypes {
			private static TCyveviaTabControl TCyveviaTabControl;
		}
	}
}
