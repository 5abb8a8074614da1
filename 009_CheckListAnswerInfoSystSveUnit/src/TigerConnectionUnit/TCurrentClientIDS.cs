/*
 * Meta class for TCurrentClientIDS. It records the type handle, sets Instance before forcing the
 * static constructor, and offers a parameterless factory.
 */
#region Using directives

using System;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
#endregion

namespace TigerConnectionUnit{
[Borland.Delphi.TUnitNameAttribute("TigerConnectionUnit")]
public partial class TCurrentClientIDS
{
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class MetaTCurrentClientIDS : Borland.Delphi.__na21253d601aa31a4612b438b
    {
        public MetaTCurrentClientIDS ()	{ FInstanceTypeHandle = typeof(TCurrentClientIDS).TypeHandle; }

		static MetaTCurrentClientIDS()
		{
			// Instance is assigned first, and RunClassConstructor then runs TCurrentClientIDS's
			// static constructor at most once.
			Instance = new TCurrentClientIDS.MetaTCurrentClientIDS();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCurrentClientIDS).TypeHandle);
		}

		/// <summary>
		/// Returns a new TCurrentClientIDS on each call.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 (  )	
		{
			return new TCurrentClientIDS();
		}
    }
}
}
