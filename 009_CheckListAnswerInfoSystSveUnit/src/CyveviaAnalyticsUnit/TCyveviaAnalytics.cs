// Plain stand-in for the analytics service client (no analytics service here): events are traced, nothing is sent.
using System.Diagnostics;

namespace CyveviaAnalyticsUnit
{
    public class TCyveviaAnalytics
    {
        /// <summary>
        /// Sends a long text as an event (name) and its continuation events (nextName) under one id.
        /// </summary>
        public static void SendLongStringEvent(string name, string nextName, string id, string text)
        {
            Trace.WriteLine("Analytics " + name + " " + id + ": " + text);
        }
    }
}
