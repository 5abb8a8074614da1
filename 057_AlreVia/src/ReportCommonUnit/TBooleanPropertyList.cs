/*
 * The nested helper ag records the TBooleanPropertyList type handle and creates new lists with no
 * arguments, through one shared helper object.
 */
using System;
using Borland.Delphi;
using System.Runtime.InteropServices;

namespace ReportCommonUnit
{
    [TUnitName("ReportCommonUnit")]
    public partial class TBooleanPropertyList : IDisposable
    {
        #region Nested type: ag

        [ComVisible(false), CLSCompliant(false)]
        public partial class ag : __na21253d601aa31a4612b438b
        {
            public ag()
            {
                FInstanceTypeHandle = typeof(TBooleanPropertyList).TypeHandle;
            }
            static ag()
            {
                // pf is set before the TBooleanPropertyList class constructor is forced to run.
                pf = new ag();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBooleanPropertyList).TypeHandle);
            }
            /// <summary>
            /// Uses the parameterless TBooleanPropertyList constructor.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                return new TBooleanPropertyList();
            }
        }
        #endregion
    }
}
