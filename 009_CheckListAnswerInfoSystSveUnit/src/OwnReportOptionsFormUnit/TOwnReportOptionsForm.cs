/*
 * Meta class for the form TOwnReportOptionsForm. It derives from TForm's meta type and links to it
 * as parent. It fills Instance before forcing the form's static constructor and overrides both
 * form factories, so construction through a TForm meta reference creates this form.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using AuditAppUnit;
using AuditFormHelperUnit;
using CYVEVIAMessagesUnit.Interface;

#endregion

namespace OwnReportOptionsFormUnit{
[Borland.Delphi.TUnitNameAttribute("OwnReportOptionsFormUnit")]
public partial class TOwnReportOptionsForm : Borland.Vcl.TForm
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class MetaTOwnReportOptionsForm : Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3
    {
        public MetaTOwnReportOptionsForm ()
        {
            // Type handle of the form this meta class creates.
            FInstanceTypeHandle = typeof(TOwnReportOptionsForm).TypeHandle;
            // Parent link from TForm's meta type, matching the form's base class.
            FClassParent = Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
        }

		static MetaTOwnReportOptionsForm()
		{
			// Instance first, then the form's static constructor.
			Instance = new TOwnReportOptionsForm.MetaTOwnReportOptionsForm();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOwnReportOptionsForm).TypeHandle);
		}

		/// <summary>
		/// Owner-only override. AOwner is passed unchanged.
		/// </summary>
		public override object __n44d8890f883820620ec58307 ( System.ComponentModel.Component AOwner )	
		{
			return new TOwnReportOptionsForm(AOwner);
		}

		/// <summary>
		/// Forwards AOwner, Dummy (default 0) and a unchanged to the three-argument form
		/// constructor.
		/// </summary>
		public override object __n031d950c2947446590b0e203 ( System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310))]  Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 a )	
		{
			return new TOwnReportOptionsForm(AOwner, Dummy, a);
		}
    }
}
}
