namespace NjXMLStyleManagerUnit.Units
{
    /// <summary>The unit class of NjXMLStyleManagerUnit (the template's styles); it has nothing to initialise.</summary>
    public sealed class NjXMLStyleManagerUnit
    {
    }
}
