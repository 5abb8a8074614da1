/*
 * Nested class jd produces new TCtrlUtils instances through a virtual method. Its static
 * constructor builds one jd and then forces TCtrlUtils's own static initialization.
 */
namespace ControlUtilsUnit
{
    using System;
    using Borland.Delphi;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TUnitName("ControlUtilsUnit")]
    public class TCtrlUtils
    {
        [ComVisible(false), CLSCompliant(false)]
        public class jd : __na21253d601aa31a4612b438b
        {
            static jd()
            {
                bqt = new jd();
                // This comes after bqt is assigned, so the TCtrlUtils type initializer runs with
                // bqt already holding an instance.
                RuntimeHelpers.RunClassConstructor(typeof(TCtrlUtils).TypeHandle);
            }
            public jd() => FInstanceTypeHandle = typeof(TCtrlUtils).TypeHandle;
            public virtual object __n44d8890f883820620ec58307()
            {
                return new TCtrlUtils();
            }
        }
    }
}
