/*
 * The nested helper an records the TReportLogo type handle and creates logos with no arguments,
 * through one shared helper object.
 */
using System;
using Borland.Delphi;
using System.Runtime.InteropServices;

namespace ReportLogoUnit
{
    [TUnitName("ReportLogoUnit")]
    public partial class TReportLogo : IDisposable
    {
        #region Nested type: an

        [ComVisible(false), CLSCompliant(false)]
        public partial class an : __na21253d601aa31a4612b438b
        {
            public an()
            {
                FInstanceTypeHandle = typeof(TReportLogo).TypeHandle;
            }
            static an()
            {
                // pm holds the an instance before the TReportLogo class constructor is forced.
                pm = new an();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TReportLogo).TypeHandle);
            }
            /// <summary>
            /// Uses the parameterless TReportLogo constructor.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                var temp = new TReportLogo();
                return temp;
            }
        }
        #endregion
    }
}
