// Stand-in for WK.Analytics.AnalyticsService (telemetry): there is no analytics service here, so an event is only traced.
using System.Diagnostics;

namespace WK.Analytics
{
    public static class AnalyticsService
    {
        public static void SendSingleEvent(string EventName, string Text1 = null, string Text2 = null, string Text3 = null, string Text4 = null, string Text5 = null, int Value = 0)
        {
            Trace.WriteLine("Analytics " + EventName + ": " + string.Join(" | ", new[] { Text1, Text2, Text3, Text4, Text5 }) + " | " + Value);
        }
    }
}
