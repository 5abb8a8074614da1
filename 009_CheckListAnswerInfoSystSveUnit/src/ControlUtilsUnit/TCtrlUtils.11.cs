/*
 * Declares TCtrlUtils together with a nested metaclass that records its type handle and creates
 * new TCtrlUtils instances on request.
 */
using System;
using System.Windows.Forms;
using Borland.Vcl;
using Borland.Delphi;

namespace ControlUtilsUnit
{
    [TUnitNameAttribute("ControlUtilsUnit")]
    public class TCtrlUtils
    {
        [global::System.Runtime.InteropServices.ComVisible(false)]
        [global::System.CLSCompliant(false)]
        public class TCtrlUtilsMeta : __na21253d601aa31a4612b438b
        {
            public TCtrlUtilsMeta()
                : base()
            {
                FInstanceTypeHandle = typeof(TCtrlUtils).TypeHandle;
            }
            static TCtrlUtilsMeta()
            {
                bsy = new TCtrlUtils.TCtrlUtilsMeta();
                // Forces TCtrlUtils's static constructor to run while the metaclass is being
                // initialized, rather than waiting for the first use of TCtrlUtils itself.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCtrlUtils).TypeHandle);
            }
            public virtual object __n44d8890f883820620ec58307()
            {
                return new TCtrlUtils();
            }
        }
    }
}
