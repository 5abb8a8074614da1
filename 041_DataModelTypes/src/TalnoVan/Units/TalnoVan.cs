namespace TalnoVan.Units
{
    /// <summary>The unit class of TalnoVan (units run it before they are used).</summary>
    public sealed class TalnoVan
    {
    }
}
