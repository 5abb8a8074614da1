/*
 * Metaclass for the abstract TZalviNorManager. Init forwards to the static TZalviNorManager.Init,
 * passing this metaclass. GetInstance reads the shared TZalviNorManager.FInstance field.
 */
namespace PrilaRio {
using System;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;

using webservices;
using TrackingManagerUnit;


[Borland.Delphi.TUnitNameAttribute("PrilaRio")]
public abstract partial class TZalviNorManager : System.IDisposable {
	[global::System.Runtime.InteropServices.ComVisible(false)]
	[global::System.CLSCompliant(false)]
	public partial class TZalviNorManagerClass : Borland.Delphi.__na21253d601aa31a4612b438b {
		public TZalviNorManagerClass() {
			FInstanceTypeHandle = typeof ( TZalviNorManager ).TypeHandle;
		}
		static TZalviNorManagerClass() {
			Instance = new TZalviNorManager.TZalviNorManagerClass();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor ( typeof ( PrilaRio.TZalviNorManager ).TypeHandle );
		}
		public virtual object __n44d8890f883820620ec58307/* Create */ () {
			// Returns null and builds nothing; TZalviNorManager is abstract.
			object Result = null;
			return Result;
		}
		public virtual void Init () {
			TZalviNorManager.Init (this );
		}
		public virtual TZalviNorManager GetInstance () {
			// Returns FInstance as it stands and does not create an instance when none is set.
			TZalviNorManager Result = TZalviNorManager.FInstance;
			return Result;
		}
	}
} /* TZalviNorManager */

} /* namespace PrilaRio */
