/*
 * Declares a static slot for TBetaVersionHandler's class reference, unassigned here.
 */
namespace BetaVersionHandlerUnit
{
    public partial class TBetaVersionHandler
    {
        public partial class MetaTBetaVersionHandler
        {
            public static MetaTBetaVersionHandler Instance;
        }
    }
}
