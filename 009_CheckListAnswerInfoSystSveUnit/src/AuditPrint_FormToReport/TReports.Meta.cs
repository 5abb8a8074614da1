/*
 * Gives TReports a class reference, Meta, with one shared Instance made in the static constructor
 * and holding TReports' type handle. TReportsSve's Meta hides that Instance with a static field of
 * its own.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AuditPrint_FormToReport
{
    public partial class TReports
    {
        /// <summary>The class reference of TReports (the Self of its class methods; TReportsSve's derives from it).</summary>
        [ComVisible(false), CLSCompliant(false)]
        public partial class Meta : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public static Meta Instance;

            public Meta()
            {
                FInstanceTypeHandle = typeof(TReports).TypeHandle;
            }

            static Meta()
            {
                Instance = new Meta();
                // Running TReports' class constructor here puts its static set-up in place as soon
                // as the class reference is first used.
                RuntimeHelpers.RunClassConstructor(typeof(TReports).TypeHandle);
            }
        }
    }
}

namespace AuditPrint_FormToReportSveUnit
{
    public partial class TReportsSve
    {
        public new partial class Meta
        {
            public static new Meta Instance;
        }
    }
}
