/*
 * Metaclass for the TZalviNorCompanySearchForm form. Its static constructor creates one shared
 * Instance. Its two virtual factories build a new form either from an owner component or from an
 * owner plus Dummy and AFlags. Code that holds only this class reference can therefore create the
 * form without naming the form type.
 */
namespace DalriBex {
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;

using VelvoZo;
using TrackingManagerUnit;


[Borland.Delphi.TUnitNameAttribute("DalriBex")]
public partial class TZalviNorCompanySearchForm : Borland.Vcl.TForm {
	[global::System.Runtime.InteropServices.ComVisible(false)]
	[global::System.CLSCompliant(false)]
	public partial class TZalviNorCompanySearchFormClass : Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3 {
		public TZalviNorCompanySearchFormClass() {
			FInstanceTypeHandle = typeof ( TZalviNorCompanySearchForm ).TypeHandle;
			// The parent link is a static member of the TForm nested class type that this
			// metaclass derives from.
			FClassParent = Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
		}
		static TZalviNorCompanySearchFormClass() {
			Instance = new TZalviNorCompanySearchForm.TZalviNorCompanySearchFormClass();
			// Instance is assigned before the form type's static constructor is forced to run, so
			// that constructor already finds the singleton set.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor ( typeof ( TZalviNorCompanySearchForm ).TypeHandle );
		}
		public override object __n44d8890f883820620ec58307/* Create */ (Component AOwner) {
			object Result = new TZalviNorCompanySearchForm(AOwner);
			return Result;
		}
		/// <summary>
		/// When callers omit them, Dummy defaults to 0 and AFlags to the default value of its type.
		/// </summary>
		public override object __n031d950c2947446590b0e203/* CreateNew */ (Component AOwner, [global::System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310))] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 AFlags) {
			object Result = new TZalviNorCompanySearchForm(AOwner, Dummy, AFlags);
			return Result;
		}
	}
} /* TZalviNorCompanySearchForm */

} /* namespace DalriBex */
