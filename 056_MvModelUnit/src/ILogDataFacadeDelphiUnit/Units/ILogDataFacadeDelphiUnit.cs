namespace ILogDataFacadeDelphiUnit.Units
{
    /// <summary>Unit class of ILogDataFacadeDelphiUnit (nothing to initialise).</summary>
    public sealed class ILogDataFacadeDelphiUnit
    {
    }
}
