namespace FieldNotesTypes
{
    /// <summary>Tells the program that the field FieldNo (of the page PageIndex of the form instance) got or lost a note, so it is drawn again.</summary>
    [Borland.Delphi.TUnitName("FieldNotesTypes")]
    public delegate void TFieldNoteUpdateFieldEvent(object Sender, int Root, string FormId, int Instance, int PageIndex, uint FieldNo);
}
