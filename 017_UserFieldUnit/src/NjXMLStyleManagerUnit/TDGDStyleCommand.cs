namespace NjXMLStyleManagerUnit
{
    /// <summary>
    /// What a style manager tells its observers of a change of its styles.
    /// </summary>
    [Borland.Delphi.TUnitName("NjXMLStyleManagerUnit")]
    public enum TDGDStyleCommand : byte
    {
        dscBeforeChange,
        dscChanged,
        // The table frame's names for the same two (another decompilation).
        sc_contentchange = dscBeforeChange,
        sc_stylechange = dscChanged
    }
}
