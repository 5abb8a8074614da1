using System.Collections.Generic;

namespace FieldNoteListUnit
{
  /// <summary>
  /// The field notes of one form (or any gathering of notes, in order); each kind of list saves its notes
  /// where its form engine keeps them and makes the options the note dialog shows a note with.
  /// </summary>
  [Borland.Delphi.TUnitName("FieldNoteListUnit")]
  public abstract partial class TFieldNoteList : System.IDisposable
  {
    internal readonly List<FieldNoteUnit.IFieldNote> FItems = new List<FieldNoteUnit.IFieldNote>();
    protected internal bool Disposed_;

    public int Count
    {
      get { return FItems.Count; }
    }

    public FieldNoteUnit.IFieldNote this[int Index]
    {
      get { return FItems[Index]; }
    }

    public int Add(FieldNoteUnit.IFieldNote FieldNote)
    {
      FItems.Add(FieldNote);
      return FItems.Count - 1;
    }

    public virtual void Remove(FieldNoteUnit.IFieldNote FieldNote)
    {
      FItems.Remove(FieldNote);
    }

    public void Clear()
    {
      FItems.Clear();
    }

    public abstract void Save();

    public abstract FieldNoteShowOptionsUnit.TFieldNoteShowOptions CreateShowOptions(FieldNoteUnit.IFieldNote FieldNote, FieldNoteUnit.TPrintFieldNote PrintFieldNote, FieldNotesTypes.TPrintFieldNoteHeader OnPrintFieldNoteHeader);

    public void Free()
    {
      Dispose();
    }

    /// <summary>The destructor: a descendant frees its own objects, then calls the inherited one.</summary>
    public virtual void Destroy()
    {
      FItems.Clear();
    }

    public void Dispose()
    {
      Destroy();
    }
  }
}
