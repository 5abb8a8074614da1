namespace FieldNoteUnit
{
  public abstract partial class TFieldNote
  {
    internal bool FSpes;

    /// <summary>Whether the note is marked special.</summary>
    public bool Spes
    {
      get { return FSpes; }
      set { FSpes = value; }
    }

    public object GetInstance()
    {
      return this;
    }

    public TFieldNoteItem get_Items(int Index)
    {
      return FItems[Index];
    }

    public void ClearItems()
    {
      FItems.Clear();
    }

    /// <summary>The sum of the note's lines.</summary>
    public double ItemsSum()
    {
      double Result = 0;
      foreach (TFieldNoteItem Item in FItems)
        Result += Item.Value;
      return Result;
    }

    /// <summary>A note with no title, no comment and no line with a text or an amount is empty (it is not saved).</summary>
    public virtual bool IsEmpty()
    {
      if (Title != "" || Comment != "")
        return false;
      foreach (TFieldNoteItem Item in FItems)
        if (Item.Text != "" || Item.Value != 0)
          return false;
      return true;
    }

    /// <summary>The value of the field the note is on; a note on no field has 0.</summary>
    public virtual double GetFieldValue()
    {
      return 0;
    }

    /// <summary>Puts Value into the field the note is on (nothing for a note on no field).</summary>
    public virtual void SetFieldValue(double Value)
    {
    }

    /// <summary>Empties the field the note is on (nothing for a note on no field).</summary>
    public virtual void ClearField()
    {
    }
  }
}
