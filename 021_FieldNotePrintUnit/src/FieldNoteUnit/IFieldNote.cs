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

    /// <summary>Whether the note is marked special (shown and printed as such).</summary>
    bool Spes { get; }

    /// <summary>The object behind the interface (the note itself).</summary>
    object GetInstance();

    /// <summary>Takes the title, place, comment, mark and lines of Source.</summary>
    void Assign(IFieldNote Source);
  }
}
