namespace FieldNoteListUnit
{
  public abstract partial class TFieldNoteList
  {
    internal bool FAnythingChanged;

    public FieldNoteUnit.IFieldNote get_FieldNotes(int Index)
    {
      return FItems[Index];
    }

    /// <summary>Whether a note of the list was changed since the list was filled.</summary>
    public bool AnythingChanged
    {
      get { return FAnythingChanged; }
      set { FAnythingChanged = value; }
    }

    /// <summary>
    /// Shows FieldNote in the note dialog. OK keeps what the user wrote: a numeric note with lines puts its sum
    /// into its field (unless Options say ttNone), and the list is saved. Cancel leaves the note as it was; a
    /// note just Added for the dialog is taken out of the list again. True when the user pressed OK.
    /// </summary>
    public virtual bool Show(ReportGeneratorManagerUnit.TReportGeneratorManager ReportGeneratorManager, FieldNoteUnit.IFieldNote FieldNote, FieldNoteShowOptionsUnit.TFieldNoteShowOptions Options, bool Added)
    {
      if (FieldNotesDlgUnit.TFieldNotesDlg.Execute(ReportGeneratorManager, FieldNote, Options))
      {
        FieldNoteUnit.TFieldNote Note = FieldNote.GetInstance() as FieldNoteUnit.TFieldNote;
        if (Note != null && Options.Kind == FieldNoteShowOptionsUnit.TFieldNoteKind.fnkNumeric
            && Options.TransferType == FieldNotesTypes.TTransferType.ttDefined && Note.ItemsCount > 0)
          Note.SetFieldValue(Note.ItemsSum());
        AnythingChanged = true;
        Save();
        return true;
      }
      if (Added)
        Remove(FieldNote);
      return false;
    }
  }
}
