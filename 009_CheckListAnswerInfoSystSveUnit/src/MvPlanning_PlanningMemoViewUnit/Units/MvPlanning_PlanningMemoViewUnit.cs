namespace MvPlanning_PlanningMemoViewUnit.Units
{
    /// <summary>The unit class of MvPlanning_PlanningMemoViewUnit; it has nothing to initialise.</summary>
    public sealed class MvPlanning_PlanningMemoViewUnit
    {
    }
}
