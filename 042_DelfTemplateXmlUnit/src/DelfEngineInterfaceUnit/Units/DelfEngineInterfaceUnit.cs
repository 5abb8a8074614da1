namespace DelfEngineInterfaceUnit.Units
{
    /// <summary>The unit class of DelfEngineInterfaceUnit (the engine interface); it has nothing to initialise.</summary>
    public sealed class DelfEngineInterfaceUnit
    {
    }
}
