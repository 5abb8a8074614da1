namespace Cyvevia.Engines.Delf.Base
{
    /// <summary>
    /// State of an encoded value: a plain value, the engine's Nothing, or not yet defined.
    /// </summary>
    public enum ValueAttributes
    {
        None,
        Nothing,
        Undefined
    }
}
