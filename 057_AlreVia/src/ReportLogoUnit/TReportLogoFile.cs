/*
 * The nested helper ao records the TReportLogoFile type handle and keeps one shared instance,
 * which derived helpers such as ap use as their parent.
 */
using System;
using Borland.Delphi;
using System.Runtime.InteropServices;

namespace ReportLogoUnit
{
    [TUnitName("ReportLogoUnit")]
    public abstract partial class TReportLogoFile
    {
        #region Nested type: ao

        [ComVisible(false), CLSCompliant(false)]
        public partial class ao : __na21253d601aa31a4612b438b
        {
            public ao()
            {
                FInstanceTypeHandle = typeof(TReportLogoFile).TypeHandle;
            }
            static ao()
            {
                // pn is assigned before the TReportLogoFile class constructor is forced to run.
                pn = new ao();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TReportLogoFile).TypeHandle);
            }
            public virtual object __n44d8890f883820620ec58307()
            {
                // Always returns null, because TReportLogoFile is abstract; only derived helpers
                // such as ap create instances.
                object temp = null;
                return temp;
            }
        }
        #endregion
    }
}
