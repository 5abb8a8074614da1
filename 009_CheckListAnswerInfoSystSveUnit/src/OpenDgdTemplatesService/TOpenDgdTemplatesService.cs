/*
 * Meta class for TOpenDgdTemplatesService. It stores the type handle, fills Instance before
 * running the static constructor, and builds new service objects without arguments.
 */
#region Using directives

using System;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using DataModelTypes;
#endregion

namespace OpenDgdTemplatesService{
[Borland.Delphi.TUnitNameAttribute("OpenDgdTemplatesService")]
public partial class TOpenDgdTemplatesService
{
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class MetaTOpenDgdTemplatesService : Borland.Delphi.__na21253d601aa31a4612b438b
    {
        /// <summary>
        /// The type handle ties this meta class to the service class. No parent is assigned.
        /// </summary>
        public MetaTOpenDgdTemplatesService ()	{ FInstanceTypeHandle = typeof(TOpenDgdTemplatesService).TypeHandle; }

		static MetaTOpenDgdTemplatesService()
		{
			// Instance is set before RunClassConstructor, which runs the static constructor at
			// most once.
			Instance = new TOpenDgdTemplatesService.MetaTOpenDgdTemplatesService();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOpenDgdTemplatesService).TypeHandle);
		}

		/// <summary>
		/// Every call returns a fresh TOpenDgdTemplatesService.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 (  )	
		{
			return new TOpenDgdTemplatesService();
		}
    }
}
}
