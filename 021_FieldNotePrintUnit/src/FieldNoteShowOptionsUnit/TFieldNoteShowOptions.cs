namespace FieldNoteShowOptionsUnit
{
  /// <summary>How the note dialog shows a field note (made by the note's list).</summary>
  [Borland.Delphi.TUnitName("FieldNoteShowOptionsUnit")]
  public class TFieldNoteShowOptions
  {
  }
}
