/*
 * Meta class for TAuditFormHelper. It stores the type handle, sets Instance, forces the static
 * constructor, and builds new helpers with no arguments.
 */
#region Using directives

using System;
using Borland.Delphi;
using Borland.Vcl;
#endregion

namespace AuditFormHelperUnit{
[Borland.Delphi.TUnitNameAttribute("AuditFormHelperUnit")]
public partial class TAuditFormHelper
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class MetaTAuditFormHelper : Borland.Delphi.__na21253d601aa31a4612b438b
    {
        public MetaTAuditFormHelper ()	{ FInstanceTypeHandle = typeof(TAuditFormHelper).TypeHandle; }

		static MetaTAuditFormHelper()
		{
			// Instance is assigned first so TAuditFormHelper's static initialization can read it.
			Instance = new TAuditFormHelper.MetaTAuditFormHelper();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAuditFormHelper).TypeHandle);
		}

		/// <summary>
		/// Each call returns a new TAuditFormHelper as object.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 (  )	
		{
			return new TAuditFormHelper();
		}
    }
}
}
