namespace FieldNoteUnit
{
  /// <summary>A calculation line of a field note: its text and amount.</summary>
  [Borland.Delphi.TUnitName("FieldNoteUnit")]
  public class TFieldNoteItem
  {
    public string Text;
    public double Value;

    public TFieldNoteItem(string aText, double aValue)
    {
      Text = aText ?? "";
      Value = aValue;
    }
  }
}
