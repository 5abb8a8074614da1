using System.Collections.Generic;

namespace FieldNoteUnit
{
  /// <summary>The field note's own data; each kind of note (per form engine) adds where its field is and how it is copied.</summary>
  public abstract partial class TFieldNote
  {
    internal string FTitle = "";
    internal string FGeographicTitle = "";
    internal string FComment = "";
    internal readonly List<TFieldNoteItem> FItems = new List<TFieldNoteItem>();

    public string Title
    {
      get { return FTitle; }
      set { FTitle = value ?? ""; }
    }

    public string GeographicTitle
    {
      get { return FGeographicTitle; }
      set { FGeographicTitle = value ?? ""; }
    }

    public string Comment
    {
      get { return FComment; }
      set { FComment = value ?? ""; }
    }

    public int ItemsCount
    {
      get { return FItems.Count; }
    }

    public TFieldNoteItem this[int Index]
    {
      get { return FItems[Index]; }
    }

    public void AddItem(TFieldNoteItem Item)
    {
      FItems.Add(Item);
    }

    public abstract IFieldNote Clone();

    /// <summary>Copies the title, place, comment and lines of another note (the lines as copies of their own).</summary>
    public virtual void Assign(IFieldNote Source)
    {
      Title = Source.Title;
      GeographicTitle = Source.GeographicTitle;
      Comment = Source.Comment;
      Spes = Source.Spes;
      FItems.Clear();
      for (int I = 0; I < Source.ItemsCount; I++)
        FItems.Add(new TFieldNoteItem(Source[I].Text, Source[I].Value));
    }

    public virtual void Dispose()
    {
    }
  }
}
