namespace FieldNotesTypes
{
    /// <summary>
    /// Whether the note dialog puts a numeric note's sum into its field: ttDefined when the note has amounts
    /// (lines defined), ttNone never.
    /// </summary>
    [Borland.Delphi.TUnitName("FieldNotesTypes")]
    public enum TTransferType
    {
        ttDefined,
        ttNone
    }
}
