namespace MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.Units
{
    /// <summary>
    /// The materiality and risk view's settings that its printout follows: show only the essential (highly material)
    /// posts, and hide the posts with no balance (the form's "hide-posts-without-balance", which the printout copies
    /// here). Both off until set, so every post shows.
    /// </summary>
    public static class MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit
    {
        public static bool ShowEssentialPost;
        public static bool HideRowsWithoutBalance;
    }
}
