/*
 * Returned per page by IRendableReportData.GetPageMargins as four plain double fields with no
 * range checks.
 */
using Borland.Delphi;

namespace ReportTypesUnit
{
    /// <summary>A page's margins in millimetres.</summary>
    [TUnitName("ReportTypesUnit")]
    public struct TPageMarginsMM
    {
        public double Left;
        public double Top;
        public double Right;
        public double Bottom;
    }
}
