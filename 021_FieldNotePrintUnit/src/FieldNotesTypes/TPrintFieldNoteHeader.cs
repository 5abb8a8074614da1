namespace FieldNotesTypes
{
  /// <summary>Prints the program's own header on each page of a field note report (the report, the page number).</summary>
  [Borland.Delphi.TUnitName("FieldNotesTypes")]
  public delegate void TPrintFieldNoteHeader(object Sender, int aPage);
}
