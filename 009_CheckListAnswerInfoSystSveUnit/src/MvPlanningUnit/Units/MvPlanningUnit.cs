namespace MvPlanningUnit.Units
{
    /// <summary>The unit class of MvPlanningUnit; it has nothing to initialise.</summary>
    public sealed class MvPlanningUnit
    {
    }
}
