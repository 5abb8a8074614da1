/*
 * Nested class jf describes TCtrlUtils at run time: each instance records TCtrlUtils' type handle,
 * and its factory method creates new TCtrlUtils objects.
 */
using System;

namespace ControlUtilsUnit
{
    public partial class TCtrlUtils
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class jf : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public jf() => FInstanceTypeHandle = typeof(TCtrlUtils).TypeHandle;


            static jf()
            {
                // Stores one shared instance in brl, then forces TCtrlUtils' static constructor to
                // run before jf's own static setup finishes.
                brl = new TCtrlUtils.jf();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCtrlUtils).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307() => new TCtrlUtils();
        }
    }
}
