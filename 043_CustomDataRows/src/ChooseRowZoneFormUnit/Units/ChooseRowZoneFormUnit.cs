namespace ChooseRowZoneFormUnit.Units
{
    /// <summary>The unit class of ChooseRowZoneFormUnit; it has nothing to initialise.</summary>
    public sealed class ChooseRowZoneFormUnit
    {
    }
}
