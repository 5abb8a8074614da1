namespace FieldNoteUnit
{
  /// <summary>
  /// A field note: a note the user writes on a field of a form, with a title, a comment and calculation lines
  /// (text and amount); GeographicTitle tells where the field stands.
  /// </summary>
  [Borland.Delphi.TUnitName("FieldNoteUnit")]
  public interface IFieldNote
  {
    string Title { get; }
    string GeographicTitle { get; }
    string Comment { get; }
    int ItemsCount { get; }
    TFieldNoteItem this[int Index] { get; }
    IFieldNote Clone();
  }
}
