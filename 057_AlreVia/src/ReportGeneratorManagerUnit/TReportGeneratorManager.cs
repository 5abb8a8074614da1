/*
 * The nested helper av records the TReportGeneratorManager type handle and creates managers with
 * no arguments, through one shared helper object.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using System.Runtime.InteropServices;

namespace ReportGeneratorManagerUnit
{
    [TUnitName("ReportGeneratorManagerUnit")]
    public partial class TReportGeneratorManager : IDisposable
    {
        #region Nested type: av

        [ComVisible(false), CLSCompliant(false)]
        public partial class av : __na21253d601aa31a4612b438b
        {
            public av()
            {
                FInstanceTypeHandle = typeof(TReportGeneratorManager).TypeHandle;
            }
            static av()
            {
                // pt is set before the TReportGeneratorManager class constructor is forced to run.
                pt = new av();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TReportGeneratorManager).TypeHandle);
            }
            /// <summary>
            /// Uses the parameterless TReportGeneratorManager constructor.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                return new TReportGeneratorManager();
            }
        }
        #endregion
    }
}
