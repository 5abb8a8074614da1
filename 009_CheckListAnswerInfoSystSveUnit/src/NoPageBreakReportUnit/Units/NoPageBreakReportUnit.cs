/*
 * The unit class of the no-page-break report; it holds no state.
 */
namespace NoPageBreakReportUnit.Units
{
    public static class NoPageBreakReportUnit
    {
    }
}
