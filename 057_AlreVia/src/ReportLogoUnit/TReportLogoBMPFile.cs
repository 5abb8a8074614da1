/*
 * The nested helper ap records the TReportLogoBMPFile type handle, links it to the TReportLogoFile
 * helper and creates BMP logo files through one shared object.
 */
using System;
using Borland.Delphi;
using System.Runtime.InteropServices;
using CyveviaGraphicUnit;

namespace ReportLogoUnit
{
    [TUnitName("ReportLogoUnit")]
    public partial class TReportLogoBMPFile : TReportLogoFile, IDisposable
    {
        #region Nested type: ap

        [ComVisible(false), CLSCompliant(false)]
        public partial class ap : TReportLogoFile.ao
        {
            public ap()
            {
                FInstanceTypeHandle = typeof(TReportLogoBMPFile).TypeHandle;
                // ao.pn is the single ao instance made in ao's static constructor; reading it runs
                // that constructor first if it has not yet run.
                FClassParent = ao.pn;
            }
            static ap()
            {
                // po is set before the TReportLogoBMPFile class constructor is forced.
                po = new ap();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TReportLogoBMPFile).TypeHandle);
            }
            public virtual object __n44d8890f883820620ec58307()
            {
                var temp = new TReportLogoBMPFile();
                return temp;
            }
        }
        #endregion
    }
}
