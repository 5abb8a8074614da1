/*
 * Sets up metaclass objects for TConvObj and the TYearConvTaskDialog form. Each nested meta class
 * records the type handle of the class it describes, and its static constructor creates one
 * instance of itself. Its factory methods then construct new instances of the described class.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
namespace YearConvTaskDialog {
[TUnitNameAttribute("YearConvTaskDialog")]
public class TConvObj {

	[CLSCompliant(false)]
	[ComVisible(false)]
	public class TConvObjMeta : __na21253d601aa31a4612b438b {
		public TConvObjMeta() {
			FInstanceTypeHandle = typeof(TConvObj).TypeHandle;
		}

		static TConvObjMeta() {
			cop = new TConvObjMeta();
			// The meta instance is stored in cop first, so TConvObj's static initialisation runs
			// only after cop is set.
			RuntimeHelpers.RunClassConstructor(typeof(TConvObj).TypeHandle);
		}
		//! Create default instance of the class from factory.
		public virtual object __n44d8890f883820620ec58307() {
			return new TConvObj();
		}
	}
}
[TUnitNameAttribute("YearConvTaskDialog")]
public partial class TYearConvTaskDialog: TForm {
	[ComVisible(false)]
	[CLSCompliant(false)]
	public class TYearConvTaskDialogMeta: TForm.__n5b1e0a34e8ae09a62a0eb5a3 {
		public TYearConvTaskDialogMeta() {
			FInstanceTypeHandle = typeof(TYearConvTaskDialog).TypeHandle;
			// The parent link comes from __nb235c1e93c71e7796b98d39c, so the form's meta object
			// chains to its base form's.
			FClassParent = __nb235c1e93c71e7796b98d39c;
		}

		static TYearConvTaskDialogMeta() {
			coq = new TYearConvTaskDialogMeta();
			RuntimeHelpers.RunClassConstructor(typeof(TYearConvTaskDialog).TypeHandle);
		}
		//! Create default instance of the class from factory. Overridden to make public to support native assemblies.
		public override object __n44d8890f883820620ec58307(Component AOwner) {
			return new TYearConvTaskDialog(AOwner);
		}

		/// <summary>
		/// Dummy and a are passed unchanged to the matching three-argument form constructor.
		/// </summary>
		public override object __n031d950c2947446590b0e203(Component AOwner, [DefaultParameterValue(default(int))] int Dummy, [In, DefaultParameterValue(default(TCustomForm.__n0be0df517a220723ab663310))] TCustomForm.__n0be0df517a220723ab663310 a) {
			return new TYearConvTaskDialog(AOwner, Dummy, a);
		}
	}
}
}
