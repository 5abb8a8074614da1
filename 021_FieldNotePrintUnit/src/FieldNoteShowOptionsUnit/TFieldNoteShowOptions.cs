namespace FieldNoteShowOptionsUnit
{
  /// <summary>A text note, or a numeric note whose lines' sum can go into its field.</summary>
  [Borland.Delphi.TUnitName("FieldNoteShowOptionsUnit")]
  public enum TFieldNoteKind
  {
    fnkText,
    fnkNumeric
  }

  /// <summary>
  /// How the note dialog shows a field note (made by the note's list): the kind of note, how it is printed from the
  /// dialog (and the header of the printout), the field's value when it is shown, and whether the sum goes into the field.
  /// </summary>
  [Borland.Delphi.TUnitName("FieldNoteShowOptionsUnit")]
  public class TFieldNoteShowOptions
  {
    public TFieldNoteShowOptions()
    {
    }

    public TFieldNoteShowOptions(TFieldNoteKind Kind, FieldNoteUnit.TPrintFieldNote PrintFieldNote, FieldNotesTypes.TPrintFieldNoteHeader OnPrintFieldNoteHeader, Borland.Delphi.Currency FieldValue, FieldNotesTypes.TTransferType TransferType)
    {
      this.Kind = Kind;
      this.PrintFieldNote = PrintFieldNote;
      this.OnPrintFieldNoteHeader = OnPrintFieldNoteHeader;
      this.FieldValue = FieldValue;
      this.TransferType = TransferType;
    }

    public TFieldNoteKind Kind { get; set; }

    public FieldNoteUnit.TPrintFieldNote PrintFieldNote { get; set; }

    public FieldNotesTypes.TPrintFieldNoteHeader OnPrintFieldNoteHeader { get; set; }

    public Borland.Delphi.Currency FieldValue { get; set; }

    public FieldNotesTypes.TTransferType TransferType { get; set; }

    public void Free()
    {
    }
  }
}
