/*
 * Meta class for TBetaVersionHandler. It records the type handle, sets Instance before running the
 * class constructor, and builds new handlers without arguments.
 */
#region Using directives

using System;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using StorageTypes;
using BaseAppStorageUnit;
#endregion

namespace BetaVersionHandlerUnit{
[Borland.Delphi.TUnitNameAttribute("BetaVersionHandlerUnit")]
public partial class TBetaVersionHandler
{
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class MetaTBetaVersionHandler : Borland.Delphi.__na21253d601aa31a4612b438b
    {
        public MetaTBetaVersionHandler ()	{ FInstanceTypeHandle = typeof(TBetaVersionHandler).TypeHandle; }

		static MetaTBetaVersionHandler()
		{
			// Instance is assigned before RunClassConstructor, so the handler's static
			// initialization can already read it.
			Instance = new TBetaVersionHandler.MetaTBetaVersionHandler();
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBetaVersionHandler).TypeHandle);
		}

		/// <summary>
		/// Each call yields a separate TBetaVersionHandler.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 ( )	
		{
			return new TBetaVersionHandler();
		}
    }
}
}
