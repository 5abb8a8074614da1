/*
 * Gives TReportsSve a single class object derived from the TReports class object, linked to it as
 * parent, with a parameterless factory returning a new TReportsSve.
 */
using System; using System.Runtime.CompilerServices; using System.Runtime.InteropServices; using Borland.Delphi;

namespace AuditPrint_FormToReportSveUnit
{
    [TUnitNameAttribute("AuditPrint_FormToReportSveUnit")]
    public partial class TReportsSve : AuditPrint_FormToReport.TReports
    {
        [ComVisibleAttribute(false)][CLSCompliantAttribute(false)]
        new public partial class Meta : AuditPrint_FormToReport.TReports.Meta
        {
            /// <summary>
            /// Reading TReports.Meta.Instance makes that Meta's static constructor run first, so
            /// the parent link is set.
            /// </summary>
            public Meta() : base() { FInstanceTypeHandle = typeof(TReportsSve).TypeHandle; FClassParent = AuditPrint_FormToReport.TReports.Meta.Instance; }
            static Meta()
            {
                Instance = new Meta();
                RuntimeHelpers.RunClassConstructor(typeof(TReportsSve).TypeHandle);
            }
            
            public virtual object __n44d8890f883820620ec58307() { return new TReportsSve(); }
            
        }
        
    }
    
}
