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

        /// <summary>
        /// An event of the given name, sent (traced) with its info by Send.
        /// </summary>
        public static ICyveviaAnalyticSingleEvent CreateSingleEvent(string name)
        {
            return new TCyveviaAnalyticSingleEvent(name);
        }
    }
}
