/*
 * Meta class for TCompanyObj. It stores the class's type handle, assigns Instance, then forces
 * TCompanyObj's static constructor. It offers one factory that creates a company object without
 * arguments.
 */
#region Using directives

using System;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using JclTimeZones;
using UserMsg;
using TigerMsg;
using SharedRegistryUnit;
using Classes;
using FreeTimerUnit;
#endregion

namespace TigerConnectionUnit{
[Borland.Delphi.TUnitNameAttribute("TigerConnectionUnit")]
public partial class TCompanyObj
{
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class MetaTCompanyObj : Borland.Delphi.__na21253d601aa31a4612b438b
    {
        /// <summary>
        /// No parent link is set, unlike the meta classes of derived classes.
        /// </summary>
        public MetaTCompanyObj ()	{ FInstanceTypeHandle = typeof(TCompanyObj).TypeHandle; }

		static MetaTCompanyObj()
		{
			// Instance is set before RunClassConstructor, so static initialization of TCompanyObj
			// can see it.
			Instance = new TCompanyObj.MetaTCompanyObj();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCompanyObj).TypeHandle);
		}

		/// <summary>
		/// Returns a new TCompanyObj typed as object, so the caller must cast it.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 (  )	
		{
			return new TCompanyObj();
		}
    }
}
}
