/*
 * Nested jc stands in for TCtrlUtils at run time: it records the TCtrlUtils type handle and builds
 * new TCtrlUtils objects through __n44d8890f883820620ec58307.
 */
using System;

namespace ControlUtilsUnit
{
    [global::Borland.Delphi.TUnitName("ControlUtilsUnit")]
    public class TCtrlUtils : object
    {
        [global::System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
        public class jc : global::Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public jc() => FInstanceTypeHandle = typeof(TCtrlUtils).TypeHandle;

            static jc()
            {
                bsx = new TCtrlUtils.jc();
                // Runs after the jc instance is stored in bsx, so the first use of jc also sets up
                // TCtrlUtils' static state.
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCtrlUtils).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307() => new TCtrlUtils();
        }
    }
}
