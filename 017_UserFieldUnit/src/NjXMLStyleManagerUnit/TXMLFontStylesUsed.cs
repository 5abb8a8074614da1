namespace NjXMLStyleManagerUnit
{
    /// <summary>
    /// A set of TXMLFontStyleUsed: bit 1 shl ord(value) for each value in the set.
    /// </summary>
    [System.Flags]
    public enum TXMLFontStylesUsed : int
    {
    }
}
