namespace CYVEVIAModelManagerFactoryUnit.Units
{
    /// <summary>The unit class of CYVEVIAModelManagerFactoryUnit (units run it before they are used).</summary>
    public sealed class CYVEVIAModelManagerFactoryUnit
    {
    }
}
