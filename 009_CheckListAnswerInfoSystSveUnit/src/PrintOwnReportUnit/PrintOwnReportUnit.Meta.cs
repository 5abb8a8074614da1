/*
 * Gives TOwnReportData and TOwnReport each a single class object. The TOwnReport class object
 * derives from the TAuditPrintout class object and records it as parent. The data object's factory
 * takes no arguments. The report's factory takes a storage unit, a caption, an index string and a
 * TOwnReportData, so a data object is built first and then handed to the report.
 */
using System; using System.Runtime.CompilerServices; using System.Runtime.InteropServices; using Borland.Delphi;

namespace PrintOwnReportUnit
{
    [TUnitNameAttribute("PrintOwnReportUnit")]
    public partial class TOwnReportData : System.IDisposable
    {
        [CLSCompliantAttribute(false)][ComVisibleAttribute(false)]
        public partial class Meta : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public Meta() : base() { FInstanceTypeHandle = typeof(TOwnReportData).TypeHandle; }
            static Meta()
            {
                // Instance is set before the data class's static constructor runs, so that setup
                // can read Meta.Instance.
                Instance = new Meta();
                RuntimeHelpers.RunClassConstructor(typeof(TOwnReportData).TypeHandle);
            }
            
            /// <summary>
            /// Returns a new, argument-free TOwnReportData.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307() { return new TOwnReportData(); }
            
        }
        
    }
    
}
namespace PrintOwnReportUnit
{
    [TUnitNameAttribute("PrintOwnReportUnit")]
    public partial class TOwnReport : AuditPrint.TAuditPrintout
    {
        [ComVisibleAttribute(false)][CLSCompliantAttribute(false)]
        new public partial class Meta : AuditPrint.TAuditPrintout.Meta
        {
            /// <summary>
            /// Reading TAuditPrintout.Meta.Instance makes that Meta's static constructor run first,
            /// so FClassParent is set.
            /// </summary>
            public Meta() : base() { FInstanceTypeHandle = typeof(TOwnReport).TypeHandle; FClassParent = AuditPrint.TAuditPrintout.Meta.Instance; }
            static Meta()
            {
                Instance = new Meta();
                RuntimeHelpers.RunClassConstructor(typeof(TOwnReport).TypeHandle);
            }
            
            /// <summary>
            /// Forwards all four arguments in order, including the report data object, and returns
            /// the new report as object.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string ReportCaption, string ReportIndex, PrintOwnReportUnit.TOwnReportData ReportData) { return new TOwnReport(AppStorageUnit, ReportCaption, ReportIndex, ReportData); }
            
        }
        
    }
    
}
