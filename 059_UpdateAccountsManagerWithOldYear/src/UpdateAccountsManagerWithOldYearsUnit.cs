/*
 * Holds ledger values keyed by account and period, and journal entry origins keyed by origin,
 * journal and entry id. Each type has an Equal method that returns a three-way ordering result,
 * not a boolean. Equal compares the key fields in a fixed priority and moves to the next field
 * only when the previous one ties. Both static constructors force the enclosing unit's class
 * initializer to run before either type is used. Free, FieldAddress and Dispatch forward to
 * TObjectHelper.
 */
namespace UpdateAccountsManagerWithOldYearsUnit
{
  using Borland.Delphi;
  using Borland.Vcl;
  using Borland.Vcl.Units;
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  using System.Windows.Forms;
  
  
  using UpdateAccountsManagerWithOldYearsUnit.Units;
  
  [TUnitName("UpdateAccountsManagerWithOldYearsUnit")]
  public class TUnknownLedgerentryData
  {
    public string AccountId;
    public int Period;
    public Currency Value;
    public TUnknownLedgerentryData(string aAccountId, int aPeriod, Currency aValue)
    {
      this.AccountId = aAccountId;
      this.Period = aPeriod;
      this.Value = aValue;
    }
    
    /// <summary>
    /// Returns a negative, zero or positive value as this entry sorts before, equal to or after
    /// aData. AccountId decides first and Period breaks ties, so "A1"/3 against "A1"/5 gives 3 - 5
    /// = -2. Value is not compared.
    /// </summary>
    public int Equal(TUnknownLedgerentryData aData)
    {
      int result;
      
      result = SysUtils.CompareStr(this.AccountId, aData.AccountId, TLocaleOptions.loInvariantLocale);
      if (result == 0)
        result = this.Period - aData.Period;
      return result;
    }
    public void Free()
    {
      TObjectHelper.Free(this);
    }
    
    public object FieldAddress(string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }
    
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
    /// <summary>
    /// Running the unit's class constructor first makes the unit's initialization happen before any
    /// member of this type is touched.
    /// </summary>
    static TUnknownLedgerentryData()
    {
      RuntimeHelpers.RunClassConstructor(typeof(global::UpdateAccountsManagerWithOldYearsUnit.Units.UpdateAccountsManagerWithOldYearsUnit).TypeHandle);
    }
  }
  
  [TUnitName("UpdateAccountsManagerWithOldYearsUnit")]
  public class TJournalEntryOriginData
  {
    public string JournalEntryOrigin;
    public string Description;
    public string JournalId;
    public string JournalEntryId;
    public string JournalEntryText;
    public TJournalEntryOriginData(string aJournalEntryOrigin, string aDescription, string aJournalId, string aJournalEntryId, string aJournalEntryText)
    {
      this.JournalEntryOrigin = aJournalEntryOrigin;
      this.Description = aDescription;
      this.JournalId = aJournalId;
      this.JournalEntryId = aJournalEntryId;
      this.JournalEntryText = aJournalEntryText;
    }
    
    /// <summary>
    /// Orders by JournalEntryOrigin, then JournalId, then JournalEntryId. Description and
    /// JournalEntryText do not take part, so two entries that differ only in those compare as 0.
    /// </summary>
    public int Equal(TJournalEntryOriginData aData)
    {
      int result;
      
      result = SysUtils.CompareStr(this.JournalEntryOrigin, aData.JournalEntryOrigin, TLocaleOptions.loInvariantLocale);
      if (result == 0)
        result = SysUtils.CompareStr(this.JournalId, aData.JournalId, TLocaleOptions.loInvariantLocale);
      if (result == 0)
        result = SysUtils.CompareStr(this.JournalEntryId, aData.JournalEntryId, TLocaleOptions.loInvariantLocale);
      return result;
    }
    public void Free()
    {
      TObjectHelper.Free(this);
    }
    
    public object FieldAddress(string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }
    
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
    static TJournalEntryOriginData()
    {
      RuntimeHelpers.RunClassConstructor(typeof(global::UpdateAccountsManagerWithOldYearsUnit.Units.UpdateAccountsManagerWithOldYearsUnit).TypeHandle);
    }
  }
}
