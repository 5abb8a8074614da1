namespace DelfViewUnit.Units
{
    /// <summary>The unit class of DelfViewUnit; it has nothing to initialise.</summary>
    public sealed class DelfViewUnit
    {
    }
}
