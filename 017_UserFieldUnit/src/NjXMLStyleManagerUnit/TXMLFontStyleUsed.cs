namespace NjXMLStyleManagerUnit
{
    /// <summary>
    /// The font settings of a style (each one attribute of the style's style:properties, TXMLFontStyle.cFontProperties);
    /// puNotUsed ends the list.
    /// </summary>
    [Borland.Delphi.TUnitName("NjXMLStyleManagerUnit")]
    public enum TXMLFontStyleUsed : byte
    {
        puBackgroundColor,
        puColor,
        puFontName,
        puFontSize,
        puBold,
        puItalic,
        puUnderline,
        puNotUsed
    }
}
