/*
 * Holds one flag per month that tells whether any ledger has values in that month. The array can
 * be created by size, copied from another instance, resized, filled, merged by OR, and queried per
 * month or for the whole year. Reads past the end of the array return true, while writes past the
 * end throw. An instance built with the parameterless constructor has no array until
 * RecreateMonths or Assign gives it one.
 */
using System;
using System.Runtime.InteropServices;



namespace RowAccountUnit
{
  public class TAnyLedgerValuesInMonth: IDisposable//TObject
  {
    /// <summary>
    /// Only marks the instance as disposed; nothing else is released.
    /// </summary>
    public virtual void Dispose()
    {
        if (Disposed_ == false)
        {
            Disposed_ = true;
        }
    }

    public TAnyLedgerValuesInMonth()
    {
    }

    public TAnyLedgerValuesInMonth(int NoOfMonths)
    {
      RecreateMonths(NoOfMonths, true);
    }

    public TAnyLedgerValuesInMonth(TAnyLedgerValuesInMonth Source)
    {
      
      // Clones the array so the two instances can change independently. A source without an array
      // gives a copy without an array too.
      FAnyLedgerValuesInMonth = (Source.FAnyLedgerValuesInMonth != null ? (bool[]) Source.FAnyLedgerValuesInMonth.Clone() : null);
    }

    /// <summary>
    /// Afterwards this instance has the source's length and values, read through the source's
    /// indexer. A source without an array leaves an empty array here.
    /// </summary>
    public void Assign(TAnyLedgerValuesInMonth Source)
    {
      int Index;
      int Listc_;
      bool[] OldValues = FAnyLedgerValuesInMonth;
      int NewLength = (Source.FAnyLedgerValuesInMonth != null?Source.FAnyLedgerValuesInMonth.Length:0);
      bool[] NewValues = new bool[NewLength];
      if ((NewLength > 0) && (OldValues != null))
      {
        int CopySize = OldValues.Length;
        if (CopySize > NewLength)
        {
          CopySize = NewLength;
        }
        if (CopySize > 0)
        {
          System.Array.Copy(OldValues, NewValues, CopySize);
        }
      }
      FAnyLedgerValuesInMonth = NewValues;
      for (Index = 0, Listc_ = (Source.FAnyLedgerValuesInMonth != null?Source.FAnyLedgerValuesInMonth.Length - 1:-1); Index <= Listc_; Index += 1)
      {
        FAnyLedgerValuesInMonth[Index] = Source[Index];
      }
    }

    public void SetAllMonthValuesTo(Boolean Value)
    {
      int Index;
      int Listc_;
      for (Index = 0, Listc_ = (FAnyLedgerValuesInMonth != null?FAnyLedgerValuesInMonth.Length - 1:-1); Index <= Listc_; Index += 1)
      {
        FAnyLedgerValuesInMonth[Index] = Value;
      }
    }

    public Boolean GetAnyMonthValues(int MonthIndex)
    {
      Boolean Result;
      Result = true;
      // A month beyond the end reads as true, so an empty or missing array reports every month as
      // having values. A negative index passes this check, and the array access then throws
      // IndexOutOfRangeException.
      if (MonthIndex < (FAnyLedgerValuesInMonth != null?FAnyLedgerValuesInMonth.Length - 0:0))
      {
        Result = FAnyLedgerValuesInMonth[MonthIndex];
      }
      return Result;
    }

    public void SetAnyMonthValues(int MonthIndex, [In] Boolean Value)
    {
      // Unlike the getter, an index beyond the end throws here instead of being ignored.
      if (MonthIndex < (FAnyLedgerValuesInMonth != null?FAnyLedgerValuesInMonth.Length - 0:0))
      {
        FAnyLedgerValuesInMonth[MonthIndex] = Value;
      }
      else
      {
        throw new Exception(Borland.Vcl.Units.SysUtils.Format("SetAnyMonthValues(MonthIndex, Value): MonthIndex is out of range %s", new Object[]{MonthIndex}));
      }
    }

    /// <summary>
    /// Only this instance's length is walked. Because the source reads true past its end, a shorter
    /// source sets the remaining months: own [false,false,false] with source [true,false] gives
    /// [true,false,true].
    /// </summary>
    public void OrMonthValues(TAnyLedgerValuesInMonth Source)
    {
      int Index;
      int Listc_;
      for (Index = 0, Listc_ = (FAnyLedgerValuesInMonth != null?FAnyLedgerValuesInMonth.Length - 1:-1); Index <= Listc_; Index += 1)
      {
        FAnyLedgerValuesInMonth[Index] = FAnyLedgerValuesInMonth[Index] || Source[Index];
      }
    }

    public void RecreateMonths(int NoOfMonths, Boolean DefValue)
    {
        bool[] OldValues = FAnyLedgerValuesInMonth;
        
        int NewLength = NoOfMonths;
        // A negative count gives an empty array.
        if (NoOfMonths < 0)
        { 
            NewLength = 0;
        }

        bool[] NewValues = new bool[NewLength];
       if ((NoOfMonths > 0) && (OldValues != null))
       {
            int CopySize;
            
            if ((CopySize = OldValues.Length) > NoOfMonths)
            {
                CopySize = NoOfMonths;
            }
           
           if (CopySize > 0)
            {
           System.Array.Copy(OldValues, NewValues, CopySize);
            }
        }
        FAnyLedgerValuesInMonth = NewValues;
        
        // Every month ends up set to DefValue, so RecreateMonths(12, false) gives twelve false
        // flags.
        SetAllMonthValuesTo(DefValue);
    }

    /// <summary>
    /// Returns false for an empty or missing array, unlike the per-month getter, which reports true
    /// past the end.
    /// </summary>
    public Boolean AnyLedgerInYear()
    {
      Boolean Result;
      int Index;
      int Listc_;
      int Listc_1;
      Listc_1 = (FAnyLedgerValuesInMonth != null?FAnyLedgerValuesInMonth.Length:0);
      Listc_ = 0;
      Index = Listc_;
      for (; Index <= Listc_1 - 1; Index += 1)
      {
        if (FAnyLedgerValuesInMonth[Index])
        {
          Result = true;
          return Result;
        }
      }
      Result = false;
      return Result;
    }

    /// <summary>
    /// The attribute also exposes this indexer under the name AnyMonthValues, and the next
    /// attribute hides it from property browsers.
    /// </summary>
    [System.Runtime.CompilerServices.IndexerName("AnyMonthValues")]
    [System.ComponentModel.Browsable(false)]
    public Boolean this[int MonthIndex]
    {
      get
      {
        Boolean Result;
        Result = GetAnyMonthValues(MonthIndex);
        return Result;
      }
      [param:In]
      set
      {
        SetAnyMonthValues(MonthIndex, value);
      }
    }

    public void Free()
    {
      Borland.Delphi.TObjectHelper.Free((Object) (this));
    }

    internal Boolean[] FAnyLedgerValuesInMonth;
    protected internal bool Disposed_;
  } // TAnyLedgerValuesInMonth

}
