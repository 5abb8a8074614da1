/*
 * Meta classes for the form TChooseMallForm and for the internal class TMallObj. The form's meta
 * class derives from TForm's meta type and overrides both of its construction factories, so
 * building through a TForm meta reference yields a TChooseMallForm. TMallObj's meta class has a
 * single parameterless factory. Both fill Instance before forcing their class's static
 * constructor.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using AuditAppUnit;
#endregion

namespace ChooseMallFormUnit{
[Borland.Delphi.TUnitNameAttribute("ChooseMallFormUnit")]
public partial class TChooseMallForm : Borland.Vcl.TForm
{
  [System.CLSCompliant(false)]
  [System.Runtime.InteropServices.ComVisible(false)]
  public partial class MetaTChooseMallForm : Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3
  {
    public MetaTChooseMallForm ()
    {
      // Type handle of the form this meta class produces.
      FInstanceTypeHandle = typeof(TChooseMallForm).TypeHandle;
      // Parent link from TForm's meta type, matching TChooseMallForm : TForm.
      FClassParent = Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
    }

		static MetaTChooseMallForm()
		{
			// Instance first, then the form's static constructor.
			Instance = new TChooseMallForm.MetaTChooseMallForm();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TChooseMallForm).TypeHandle);
		}

		/// <summary>
		/// Overrides the owner-only factory. AOwner goes unchanged to the form constructor.
		/// </summary>
		public override object __n44d8890f883820620ec58307 ( System.ComponentModel.Component AOwner )	
		{
			return new TChooseMallForm(AOwner);
		}

		/// <summary>
		/// The second override forwards AOwner, Dummy (default 0) and a to the three-argument
		/// constructor without inspecting them.
		/// </summary>
		public override object __n031d950c2947446590b0e203 ( System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310))]  Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 a )	
		{
			return new TChooseMallForm(AOwner, Dummy, a);
		}
  }
}

internal partial class TMallObj
{
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class MetaTMallObj : Borland.Delphi.__na21253d601aa31a4612b438b
    {
        /// <summary>
        /// Binds this meta class to the internal TMallObj.
        /// </summary>
        public MetaTMallObj ()	{ FInstanceTypeHandle = typeof(TMallObj).TypeHandle; }

		static MetaTMallObj()
		{
			// Instance is set before TMallObj's static constructor runs.
			Instance = new TMallObj.MetaTMallObj();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMallObj).TypeHandle);
		}

		/// <summary>
		/// Returns a new TMallObj. Since the class is internal, this factory is how outside code
		/// gets one.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 (  )	
		{
			return new TMallObj();
		}
    }
}
}
