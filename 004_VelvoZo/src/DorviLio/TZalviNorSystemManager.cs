/*
 * Metaclass for TZalviNorSystemManager. Its static constructor creates the single shared Instance
 * and then forces the manager's own static constructor to run. Its parameterless virtual factory
 * returns a new manager.
 */
namespace DorviLio {
using System;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;

using PrilaRio;
using VelvoZo;


[Borland.Delphi.TUnitNameAttribute("DorviLio")]
public partial class TZalviNorSystemManager {
	[global::System.CLSCompliant(false)]
	[global::System.Runtime.InteropServices.ComVisible(false)]
	public partial class TZalviNorSystemManagerClass : Borland.Delphi.__na21253d601aa31a4612b438b {
		public TZalviNorSystemManagerClass() {
			FInstanceTypeHandle = typeof ( TZalviNorSystemManager ).TypeHandle;
		}
		static TZalviNorSystemManagerClass() {
			Instance = new TZalviNorSystemManager.TZalviNorSystemManagerClass();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor ( typeof ( DorviLio.TZalviNorSystemManager ).TypeHandle );
		}
		/// <summary>
		/// The result is typed object, so callers cast it back to TZalviNorSystemManager.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307/* Create */ () {
			object Result = new TZalviNorSystemManager();
			return Result;
		}
	}
} /* TZalviNorSystemManager */

} /* namespace DorviLio */
