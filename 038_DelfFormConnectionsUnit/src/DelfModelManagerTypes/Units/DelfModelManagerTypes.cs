namespace DelfModelManagerTypes.Units
{
    /// <summary>The unit class of DelfModelManagerTypes; it has nothing to initialise.</summary>
    public sealed class DelfModelManagerTypes
    {
    }
}
