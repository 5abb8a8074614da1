namespace TrackingConfirmationFormUnit
{
    public partial class TTrackingConfirmationForm
    {
        public partial class TTrackingConfirmationFormClass
        {
            /// <summary>The class reference, set by the static constructor.</summary>
            public static TTrackingConfirmationFormClass Instance;
        }
    }
}
