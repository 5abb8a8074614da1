namespace CYVEVIAViewUnit.Units
{
    /// <summary>The unit class of CYVEVIAViewUnit (units run it before they are used).</summary>
    public sealed class CYVEVIAViewUnit
    {
    }
}
