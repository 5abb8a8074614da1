/*
 * Metaclass for the internal TCacheItem type, whose static constructor sets up the shared
 * Instance. Its three virtual factories build cache items from a TVelvoZo alone, from a TVelvoZo
 * plus an array of webservices company details, or from no arguments.
 */
namespace PrilaRio {
using System;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;

using webservices;
using VelvoZo;


internal partial class TCacheItem : System.IDisposable {
	[global::System.Runtime.InteropServices.ComVisible(false)]
	[global::System.CLSCompliant(false)]
	public partial class TCacheItemClass : Borland.Delphi.__na21253d601aa31a4612b438b {
		public TCacheItemClass() {
			FInstanceTypeHandle = typeof ( TCacheItem ).TypeHandle;
		}
		static TCacheItemClass() {
			Instance = new PrilaRio.TCacheItem.TCacheItemClass();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor ( typeof ( PrilaRio.TCacheItem ).TypeHandle );
		}
		public virtual object __n44d8890f883820620ec58307/* Create */ (VelvoZo.TVelvoZo AVelvoZo) {
			object Result = new TCacheItem(AVelvoZo);
			return Result;
		}
		/// <summary>
		/// ACompanyDetails goes straight to the TCacheItem constructor, which decides what a null
		/// or empty array means.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307/* Create */ (VelvoZo.TVelvoZo AVelvoZo, webservices.TZalviNorCompanyDetail[] ACompanyDetails) {
			object Result = new TCacheItem(AVelvoZo, ACompanyDetails);
			return Result;
		}
		public virtual object __n44d8890f883820620ec58307/* Create */ () {
			object Result = new TCacheItem();
			return Result;
		}
	}
} /* TCacheItem */

} /* namespace PrilaRio */
