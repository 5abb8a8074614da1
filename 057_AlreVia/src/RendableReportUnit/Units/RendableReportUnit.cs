/*
 * Empty static class named after the unit; it declares no members.
 */
namespace RendableReportUnit.Units
{
    public static class RendableReportUnit
    {
    }
}
