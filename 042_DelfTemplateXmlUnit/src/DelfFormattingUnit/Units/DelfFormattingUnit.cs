namespace DelfFormattingUnit.Units
{
    /// <summary>The unit class of DelfFormattingUnit (the engine's value formatting); it has nothing to initialise.</summary>
    public sealed class DelfFormattingUnit
    {
    }
}
