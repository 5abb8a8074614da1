namespace Cyvevia.Engines.Delf.Base.Callback
{
    /// <summary>The host's answer to an engine notification or conversion question.</summary>
    public delegate BArg BCallback(BArg arg);
}
