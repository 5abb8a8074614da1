/*
 * Meta class for TRemFileOptions. It records the type handle, sets Instance before forcing the
 * static constructor, and provides a parameterless factory.
 */
#region Using directives

using System;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
#endregion

namespace RemFileOptionsUnit{
[Borland.Delphi.TUnitNameAttribute("RemFileOptionsUnit")]
public partial class TRemFileOptions
{
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class MetaTRemFileOptions : Borland.Delphi.__na21253d601aa31a4612b438b
    {
        public MetaTRemFileOptions ()	{ FInstanceTypeHandle = typeof(TRemFileOptions).TypeHandle; }

		static MetaTRemFileOptions()
		{
			// Instance is set first, so TRemFileOptions's static initialization can read it.
			Instance = new TRemFileOptions.MetaTRemFileOptions();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRemFileOptions).TypeHandle);
		}

		/// <summary>
		/// Returns a new TRemFileOptions typed as object.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 (  )	
		{
			return new TRemFileOptions();
		}
    }
}
}
