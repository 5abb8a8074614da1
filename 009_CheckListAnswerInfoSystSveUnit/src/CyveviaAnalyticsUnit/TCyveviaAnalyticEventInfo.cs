// Plain stand-in for the analytics service client (part): the free texts an event carries.
namespace CyveviaAnalyticsUnit
{
    public class TCyveviaAnalyticEventInfo
    {
        public string FreeText1 = "";
        public string FreeText2 = "";
        public string FreeText3 = "";
    }
}
