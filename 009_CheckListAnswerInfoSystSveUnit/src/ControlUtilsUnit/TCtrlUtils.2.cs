using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Controls;
using ControlUtilsUnit;

namespace ControlUtilsUnit
{
// ************ B E G I N   C L A S S   TCtrlUtils ************
	[TUnitNameAttribute("ControlUtilsUnit")]
	public partial class TCtrlUtils
	{
		#region "nested classes declarations"
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaTCtrlUtils : __na21253d601aa31a4612b438b
		{
			/// <summary>
			/// Unlike the model descriptors, no class parent is set here.
			/// </summary>
			public MetaTCtrlUtils() => FInstanceTypeHandle = typeof(TCtrlUtils).TypeHandle;
			static MetaTCtrlUtils()
			{
				// Stored before the static constructor of TCtrlUtils is forced to run, so that
				// constructor sees it set.
				bsb = new MetaTCtrlUtils();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCtrlUtils).TypeHandle);
			}
			
			#region "MetaTCtrlUtils() - virtuals"
			/// <summary>
			/// Virtual, not override; each call returns a new TCtrlUtils.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307() => new TCtrlUtils();
			#endregion "MetaTCtrlUtils() - virtuals"
		}
		#endregion "nested classes declarations"
	}
// ************ E N D  C L A S S   TCtrlUtils ************
}
