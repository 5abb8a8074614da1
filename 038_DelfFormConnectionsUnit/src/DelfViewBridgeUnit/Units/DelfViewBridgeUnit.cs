namespace DelfViewBridgeUnit.Units
{
    /// <summary>The unit class of DelfViewBridgeUnit; it has nothing to initialise.</summary>
    public sealed class DelfViewBridgeUnit
    {
    }
}
