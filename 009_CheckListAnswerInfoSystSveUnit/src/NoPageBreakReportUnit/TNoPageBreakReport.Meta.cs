/*
 * Sets up the no-page-break report's class reference: one shared instance, recording the report's
 * type and the audit printout's class reference as parent.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NoPageBreakReportUnit
{
    public partial class TNoPageBreakReport
    {
        /// <summary>The class reference of the no-page-break report (its class method Print names it).</summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class hd : AuditPrint.TAuditMvPrintout.gm
        {
            public static hd Instance;

            public hd()
            {
                FInstanceTypeHandle = typeof(TNoPageBreakReport).TypeHandle;
                FClassParent = AuditPrint.TAuditMvPrintout.gm.biu;
            }

            static hd()
            {
                Instance = new hd();
                // Instance is set before the report's class constructor runs, so code it triggers
                // already finds the class reference.
                RuntimeHelpers.RunClassConstructor(typeof(TNoPageBreakReport).TypeHandle);
            }
        }
    }
}
