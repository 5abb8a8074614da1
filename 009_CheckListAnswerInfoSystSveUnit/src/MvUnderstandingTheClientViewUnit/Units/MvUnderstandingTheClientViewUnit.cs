namespace MvUnderstandingTheClientViewUnit.Units
{
    /// <summary>The unit class of MvUnderstandingTheClientViewUnit; it has nothing to initialise.</summary>
    public sealed class MvUnderstandingTheClientViewUnit
    {
    }
}
