namespace TrackingManagerUnit
{
    public abstract partial class TTrackingManager
    {
        public partial class TTrackingManagerClass
        {
            /// <summary>The class reference, set by the static constructor.</summary>
            public static TTrackingManagerClass Instance;
        }
    }
}
