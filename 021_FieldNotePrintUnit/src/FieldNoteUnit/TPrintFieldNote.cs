namespace FieldNoteUnit
{
  /// <summary>Prints the field note being shown.</summary>
  [Borland.Delphi.TUnitName("FieldNoteUnit")]
  public delegate void TPrintFieldNote(IFieldNote FieldNote);
}
