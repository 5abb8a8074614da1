/*
 * The nested helper ah records the TInForest type handle and creates TInForest instances with no
 * arguments, through one shared helper object.
 */
using System;
using Borland.Delphi;
using CyveviaMatrixUnit;
using System.Runtime.InteropServices;

namespace ReportTypesUnit
{
    [TUnitName("ReportTypesUnit")]
    public partial class TInForest
    {
        #region Nested type: ah

        [ComVisible(false), CLSCompliant(false)]
        public partial class ah : __na21253d601aa31a4612b438b
        {
            public ah()
            {
                FInstanceTypeHandle = typeof(TInForest).TypeHandle;
            }
            static ah()
            {
                // pg holds the ah instance before the TInForest class constructor is forced.
                pg = new ah();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TInForest).TypeHandle);
            }
            /// <summary>
            /// Uses the parameterless TInForest constructor.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                var temp = new TInForest();
                return temp;
            }
        }
        #endregion
    }
}
