namespace DocumentGeneratorTypes
{
    /// <summary>
    /// Where a table frame offers "no page break" (all rows, or the row at the cursor); handed to the frame's view as
    /// its ordinal (Units.DocumentGeneratorTypes.ShowNoPageBreakToInt).
    /// </summary>
    [global::Borland.Delphi.TUnitNameAttribute("DocumentGeneratorTypes")]
    public enum TShowNoPageBreak : byte
    {
        spbAll,
        _spbCursor
    }
}
