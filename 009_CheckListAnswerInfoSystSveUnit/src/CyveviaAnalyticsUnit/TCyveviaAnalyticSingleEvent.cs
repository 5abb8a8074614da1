// Plain stand-in for the analytics service client (part): an event is traced, nothing is sent.
using System.Diagnostics;

namespace CyveviaAnalyticsUnit
{
    public class TCyveviaAnalyticSingleEvent : ICyveviaAnalyticSingleEvent
    {
        readonly string FName;
        readonly TCyveviaAnalyticEventInfo FInfo = new TCyveviaAnalyticEventInfo();

        public TCyveviaAnalyticSingleEvent(string aName)
        {
            FName = aName;
        }

        public TCyveviaAnalyticEventInfo Info { get { return FInfo; } }

        public void Send()
        {
            Trace.WriteLine("Analytics " + FName + ": " + FInfo.FreeText1);
        }
    }
}
