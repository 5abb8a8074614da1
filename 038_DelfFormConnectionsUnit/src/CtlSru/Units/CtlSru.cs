namespace CtlSru.Units
{
    /// <summary>The unit class of CtlSru; it has nothing to initialise.</summary>
    public sealed class CtlSru
    {
    }
}
