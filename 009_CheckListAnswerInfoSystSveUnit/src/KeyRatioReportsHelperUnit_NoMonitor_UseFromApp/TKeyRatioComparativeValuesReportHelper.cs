/*
 * Gives TKeyRatioComparativeValuesReportHelper and TKeyRatioComparativeValuesListReportHelper each
 * a single class object with a parameterless factory. Each Meta stores its type handle and
 * publishes itself as Instance in its static constructor. It then forces its outer class's static
 * constructor to run, so both Meta and class are initialised together the first time the Meta is
 * touched.
 */
using System; using System.Runtime.CompilerServices; using System.Runtime.InteropServices; using Borland.Delphi;

namespace KeyRatioReportsHelperUnit_NoMonitor_UseFromApp
{
    [TUnitNameAttribute("KeyRatioReportsHelperUnit_NoMonitor_UseFromApp")]
    public partial class TKeyRatioComparativeValuesReportHelper
    {
        [CLSCompliantAttribute(false)][ComVisibleAttribute(false)]
        public partial class Meta : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public Meta() : base() { FInstanceTypeHandle = typeof(TKeyRatioComparativeValuesReportHelper).TypeHandle; }
            static Meta()
            {
                // Setting Instance before running the helper's class constructor lets that static
                // setup read Meta.Instance without seeing null.
                Instance = new Meta();
                RuntimeHelpers.RunClassConstructor(typeof(TKeyRatioComparativeValuesReportHelper).TypeHandle);
            }
            
            /// <summary>
            /// Returns a new helper built with no arguments.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307() { return new TKeyRatioComparativeValuesReportHelper(); }
            
        }
        
    }
    
}
namespace KeyRatioReportsHelperUnit_NoMonitor_UseFromApp
{
    [TUnitNameAttribute("KeyRatioReportsHelperUnit_NoMonitor_UseFromApp")]
    public partial class TKeyRatioComparativeValuesListReportHelper
    {
        [ComVisibleAttribute(false)][CLSCompliantAttribute(false)]
        public partial class Meta : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public Meta() : base() { FInstanceTypeHandle = typeof(TKeyRatioComparativeValuesListReportHelper).TypeHandle; }
            static Meta()
            {
                Instance = new Meta();
                RuntimeHelpers.RunClassConstructor(typeof(TKeyRatioComparativeValuesListReportHelper).TypeHandle);
            }
            
            /// <summary>
            /// Returns a new list helper built with no arguments; this factory is separate from the
            /// one for the single-value helper.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307() { return new TKeyRatioComparativeValuesListReportHelper(); }
            
        }
        
    }
    
}
