namespace MvPlanning_ReevaluationViewUnit.Units
{
    /// <summary>The unit class of MvPlanning_ReevaluationViewUnit; it has nothing to initialise.</summary>
    public sealed class MvPlanning_ReevaluationViewUnit
    {
    }
}
