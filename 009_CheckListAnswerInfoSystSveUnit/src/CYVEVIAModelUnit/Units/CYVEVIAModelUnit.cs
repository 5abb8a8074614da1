namespace CYVEVIAModelUnit.Units
{
    /// <summary>The unit class of CYVEVIAModelUnit (units run it before they are used).</summary>
    public sealed class CYVEVIAModelUnit
    {
    }
}
