/*
 * Gives THostForm a nested metaclass that records the form's type handle and parent class data,
 * and builds new THostForm instances on request. It can build one from an owner alone, or from an
 * owner, an integer and a create-info value. A static field creates one metaclass instance when
 * the type initializes.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using Borland.VclRtl;

namespace HostFormUnit
{
	[TUnitName("HostFormUnit")]
	public partial class THostForm : TForm
	{
		[CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class HostFormMeta : TForm.__n5b1e0a34e8ae09a62a0eb5a3 
		{
			public HostFormMeta() : base()
			{
				// Ties this metaclass to THostForm, so the instances it reports are that form
				// type.
				FInstanceTypeHandle = typeof(THostForm).TypeHandle;
				FClassParent = TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
			}
			
			// dummy call to force early initialization of class type data
			static THostForm.HostFormMeta __classInitializer = new THostForm.HostFormMeta();

			static HostFormMeta()
			{
				// Runs THostForm's static constructor, so the form's class-level state exists
				// before any metaclass use.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(THostForm).TypeHandle);
			}
			
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object result = new THostForm(AOwner);
				return result;
			}

			/// <summary>
			/// Passes all three arguments unchanged to the matching THostForm constructor; Dummy
			/// defaults to 0.
			/// </summary>
			public override object __n031d950c2947446590b0e203(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue((int)0)] int Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(TCustomForm.__n0be0df517a220723ab663310))] TCustomForm.__n0be0df517a220723ab663310 CreateInfo)
			{
				object result = new THostForm(AOwner, Dummy, CreateInfo);
				return result;
			}
		}
	}
}
