/*
 * Nested class jh records TCtrlUtils's type handle and builds new TCtrlUtils objects through a
 * parameterless factory; its static constructor stores one jh in bsr and then runs TCtrlUtils's
 * static constructor.
 */
namespace ControlUtilsUnit
{
    using Borland.Delphi;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using Cyvevia.Delfi.Utils;

    [TUnitName("ControlUtilsUnit")]
    public partial class TCtrlUtils
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class jh : __na21253d601aa31a4612b438b
        {
            public jh() => FInstanceTypeHandle = typeof(TCtrlUtils).TypeHandle;
            static jh()
            {
                bsr = new TCtrlUtils.jh();
                RuntimeHelpers.RunClassConstructor(typeof(TCtrlUtils).TypeHandle);
            }

            /// <summary>
            /// Each call yields a new TCtrlUtils, returned as object, so callers must cast it.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                return new TCtrlUtils();
            }
        }
    }
}
