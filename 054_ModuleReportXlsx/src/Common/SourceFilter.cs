/*
 * Pairs an on/off flag with filter text; the type is marked obsolete.
 */
namespace Module.ReportXlsx.Common
{
    [System.Obsolete("不使用了")]
    public class SourceFilter
    {
        public bool Enable { get; set; }
        public string Filter { get; set; }
    }
}
