namespace ValsaRen.Units
{
    /// <summary>The unit class of ValsaRen (units run it before they are used).</summary>
    public sealed class ValsaRen
    {
    }
}
