namespace TorvaVio.Units
{
    /// <summary>The unit class of TorvaVio (units run it before they are used).</summary>
    public sealed class TorvaVio
    {
    }
}
