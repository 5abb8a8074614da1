/*
 * Provides je, a class-reference object for TCtrlUtils. Each je records the TCtrlUtils type
 * handle, a single shared je is built into brk the first time je is touched, and its virtual
 * factory method creates TCtrlUtils objects through the parameterless constructor.
 */
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;

namespace ControlUtilsUnit
{
    [Borland.Delphi.TUnitNameAttribute("ControlUtilsUnit")]
    public partial class TCtrlUtils
    {
        #region Implementation
        #region Metadata
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class je : Borland.Delphi.__na21253d601aa31a4612b438b
        {
			public je()
			{
                FInstanceTypeHandle = typeof(ControlUtilsUnit.TCtrlUtils).TypeHandle;
			}

            static je()
            {
                brk = new je();
                // Running the TCtrlUtils static constructor here means TCtrlUtils is initialized
                // by the time other code can reach brk.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCtrlUtils).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307
            (
            )
            {
                return new TCtrlUtils();
            }
        }
        #endregion
        #endregion
    }
}
