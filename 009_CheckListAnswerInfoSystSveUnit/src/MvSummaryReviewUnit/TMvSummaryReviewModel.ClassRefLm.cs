namespace MvSummaryReviewUnit
{
    public partial class TMvSummaryReviewModel
    {
        /// <summary>The class reference of TMvSummaryReviewModel under the name the planning views use.</summary>
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class lm : Meta
        {
            public static readonly lm buw = new lm();
        }
    }
}
