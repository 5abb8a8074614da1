namespace DelfExternalFunctionUnit.Units
{
    /// <summary>The unit class of DelfExternalFunctionUnit; it has nothing to initialise.</summary>
    public sealed class DelfExternalFunctionUnit
    {
    }
}
