/*
 * The nested helper aw records the TRenderOptions type handle and creates option objects with no
 * arguments, through one shared helper object.
 */
using System;
using Borland.Delphi;
using System.Runtime.InteropServices;

namespace RenderOptionsUnit
{
    [TUnitName("RenderOptionsUnit")]
    public partial class TRenderOptions : IDisposable
    {
        #region Nested type: aw

        [ComVisible(false), CLSCompliant(false)]
        public partial class aw : __na21253d601aa31a4612b438b
        {
            public aw()
            {
                FInstanceTypeHandle = typeof(TRenderOptions).TypeHandle;
            }
            static aw()
            {
                // pu holds the aw instance before the TRenderOptions class constructor is forced.
                pu = new aw();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRenderOptions).TypeHandle);
            }
            /// <summary>
            /// Uses the parameterless TRenderOptions constructor.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                var temp = new TRenderOptions();
                return temp;
            }
        }
        #endregion
    }
}
