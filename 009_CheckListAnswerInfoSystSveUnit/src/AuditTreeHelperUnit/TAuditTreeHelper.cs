/*
 * Meta class for TAuditTreeHelper. It records the type handle, fills Instance before forcing the
 * static constructor, and provides a parameterless factory.
 */
#region Using directives

using System;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using DataModelTypes;
#endregion

namespace AuditTreeHelperUnit{
[Borland.Delphi.TUnitNameAttribute("AuditTreeHelperUnit")]
public partial class TAuditTreeHelper
{
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class MetaTAuditTreeHelper : Borland.Delphi.__na21253d601aa31a4612b438b
    {
        public MetaTAuditTreeHelper ()	{ FInstanceTypeHandle = typeof(TAuditTreeHelper).TypeHandle; }

		static MetaTAuditTreeHelper()
		{
			// Instance first, so static initialization of TAuditTreeHelper can read it.
			Instance = new TAuditTreeHelper.MetaTAuditTreeHelper();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAuditTreeHelper).TypeHandle);
		}

		/// <summary>
		/// Returns a new TAuditTreeHelper on every call.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 (  )	
		{
			return new TAuditTreeHelper();
		}
    }
}
}
