namespace ShowPathUnit.Units
{
    /// <summary>The unit class of ShowPathUnit (the folder dialog); it has nothing to initialise.</summary>
    public sealed class ShowPathUnit
    {
    }
}
