/*
 * The nested helper ak records the TFontList type handle and creates empty font lists through one
 * shared helper object.
 */
using System;
using Borland.Delphi;
using System.Runtime.InteropServices;

namespace ReportCommonUnit
{
    [TUnitName("ReportCommonUnit")]
    public partial class TFontList : IDisposable
    {
        #region Nested type: ak

        [ComVisible(false), CLSCompliant(false)]
        public partial class ak : __na21253d601aa31a4612b438b
        {
            public ak()
            {
                FInstanceTypeHandle = typeof(TFontList).TypeHandle;
            }
            static ak()
            {
                // pj is set before the TFontList class constructor is forced to run.
                pj = new ak();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFontList).TypeHandle);
            }
            /// <summary>
            /// Uses the parameterless TFontList constructor.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                return new TFontList();
            }
        }
        #endregion
    }
}
