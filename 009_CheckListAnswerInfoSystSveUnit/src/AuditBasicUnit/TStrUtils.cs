/*
 * Meta class for TStrUtils. It records the type handle, sets Instance, forces the static
 * constructor, and offers a parameterless factory.
 */
#region Using directives

using System;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using CYVEVIAMessagesUnit.Interface;
#endregion

namespace AuditBasicUnit{
[Borland.Delphi.TUnitNameAttribute("AuditBasicUnit")]
public partial class TStrUtils
{
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class MetaTStrUtils : Borland.Delphi.__na21253d601aa31a4612b438b
    {
        public MetaTStrUtils ()	{ FInstanceTypeHandle = typeof(TStrUtils).TypeHandle; }

		static MetaTStrUtils()
		{
			// Instance is assigned first, so TStrUtils's static constructor, run next, finds it
			// set.
			Instance = new TStrUtils.MetaTStrUtils();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TStrUtils).TypeHandle);
		}

		/// <summary>
		/// Returns a new TStrUtils, typed as object.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 (  )	
		{
			return new TStrUtils();
		}
    }
}
}
