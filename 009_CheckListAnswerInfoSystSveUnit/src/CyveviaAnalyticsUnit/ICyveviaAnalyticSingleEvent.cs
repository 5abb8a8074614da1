// Plain stand-in for the analytics service client (part): one event with its info, sent by Send.
namespace CyveviaAnalyticsUnit
{
    public interface ICyveviaAnalyticSingleEvent
    {
        TCyveviaAnalyticEventInfo Info { get; }
        void Send();
    }
}
