/*
 * Metaclass for TTrackingConfirmationForm. TTrackingManager.GetConfirmationFormClass returns its
 * shared Instance, and Tracking passes that class to TTrackingConfirmationForm.ShowDlg. The static
 * constructor creates Instance. The two virtual factories build the form either from an owner or
 * from an owner plus Dummy and AFlags.
 */
namespace TrackingConfirmationFormUnit {
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;


[Borland.Delphi.TUnitNameAttribute("TrackingConfirmationFormUnit")]
public partial class TTrackingConfirmationForm : Borland.Vcl.TForm {
	[global::System.CLSCompliant(false)]
	[global::System.Runtime.InteropServices.ComVisible(false)]
	public partial class TTrackingConfirmationFormClass : Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3 {
		public TTrackingConfirmationFormClass() {
			FInstanceTypeHandle = typeof ( TTrackingConfirmationForm ).TypeHandle;
			// The parent link is a static member of the TForm nested class type that this
			// metaclass derives from.
			FClassParent = Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
		}
		static TTrackingConfirmationFormClass() {
			Instance = new TrackingConfirmationFormUnit.TTrackingConfirmationForm.TTrackingConfirmationFormClass();
			// Instance is set before the form type's static constructor is forced to run.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor ( typeof ( TrackingConfirmationFormUnit.TTrackingConfirmationForm ).TypeHandle );
		}
		public override object __n44d8890f883820620ec58307/* Create */ (Component AOwner) {
			object Result = new TTrackingConfirmationForm(AOwner);
			return Result;
		}
		/// <summary>
		/// When callers omit them, Dummy defaults to 0 and AFlags to its type's default value.
		/// </summary>
		public override object __n031d950c2947446590b0e203/* CreateNew */ (Component AOwner, [global::System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310))] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 AFlags) {
			object Result = new TTrackingConfirmationForm(AOwner, Dummy, AFlags);
			return Result;
		}
	}
} /* TTrackingConfirmationForm */

} /* namespace TrackingConfirmationFormUnit */
