namespace TrackingXml
{
    public partial class TTrackingXml
    {
        public partial class TTrackingXmlClass
        {
            /// <summary>The class reference, set by the static constructor.</summary>
            public static TTrackingXmlClass Instance;
        }
    }

    public partial class TTrackingEventXml
    {
        public partial class TTrackingEventXmlClass
        {
            /// <summary>The class reference, set by the static constructor.</summary>
            public static TTrackingEventXmlClass Instance;
        }
    }
}
