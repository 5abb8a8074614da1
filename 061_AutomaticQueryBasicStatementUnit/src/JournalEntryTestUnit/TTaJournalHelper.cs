/*
 * Wraps a journal together with the account list and date range used to load it, so the load can
 * be triggered later through FillFromDB without passing those values again. The other members
 * forward object and class queries to TObjectHelper, and the static constructor runs the unit's
 * class constructor first.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace JournalEntryTestUnit
{
  partial class TTaJournalHelper
  {
     public TTaJournal TaJournal;
     public TTaAccountList AccountList;
     public TDateTime StartDate;
     public TDateTime EndDate;
     /// <summary>
     /// The four values are kept as given and used unchanged by each later FillFromDB call.
     /// </summary>
     public TTaJournalHelper(TTaJournal aTaJournal, TTaAccountList aAccountList, TDateTime aStartDate, TDateTime aEndDate) {
     TaJournal = aTaJournal;
     AccountList = aAccountList;
     StartDate = aStartDate;
     EndDate = aEndDate;
     }
     /// <summary>
     /// Loads TaJournal from DB, limited to the stored account list and StartDate to EndDate range;
     /// Data is not read and the result is always null.
     /// </summary>
     public object FillFromDB(AccountsDbUnit.TAccountsDatabase DB, object Data) {
         object result = null;
         TaJournal.FillFromDB_(DB, AccountList, StartDate, EndDate);
        return result;
     }
     public void Free() {
       TObjectHelper.Free(this);
     }
     [return: TAliasType(typeof(TClass))]
     public TClass ClassType () {
       return TObjectHelper.ClassType(this);
     }
     [TMethodAttribute(4u)]
     public static string ClassName(TTaJournalHelper.MetaTTaJournalHelper Self) {
       return TObjectHelper.ClassName((TClass) Self);
     }
     [TMethodAttribute(4u)]
     public static bool ClassNameIs(TTaJournalHelper.MetaTTaJournalHelper Self, [In] string Name) {
       return TObjectHelper.ClassNameIs((TClass) Self, Name);
     }
     [TMethodAttribute(4u)]
     [return: TAliasType(typeof(TClass))]
     public static TClass ClassParent(TTaJournalHelper.MetaTTaJournalHelper Self) {
       return TObjectHelper.ClassParent((TClass) Self);
     }
     [TMethodAttribute(4u)]
     public static Type ClassInfo(TTaJournalHelper.MetaTTaJournalHelper Self) {
       return TObjectHelper.ClassInfo((TClass) Self);
     }
     [TMethodAttribute(4u)]
     public static bool InheritsFrom(TTaJournalHelper.MetaTTaJournalHelper Self, TClass AClass) {
       return TObjectHelper.InheritsFrom((TClass) Self, AClass);
     }
     [TMethodAttribute(4u)]
     public static MemberInfo MethodAddress(TTaJournalHelper.MetaTTaJournalHelper Self, [In] string AName) {
       return TObjectHelper.MethodAddress((TClass) Self, AName);
     }
     [TMethodAttribute(4u)]
     public static string MethodName(TTaJournalHelper.MetaTTaJournalHelper Self, MemberInfo ACode) {
       return TObjectHelper.MethodName((TClass) Self, ACode);
     }
     public object FieldAddress([In] string AName) {
       return TObjectHelper.FieldAddress(this, AName);
     }
     public void Dispatch(ref object Message) {
       TObjectHelper.Dispatch(this, ref Message);
     }
    /// <summary>
    /// Forces the JournalEntryTestUnit unit type's static initialization to run before this type's
    /// members are used.
    /// </summary>
    static TTaJournalHelper() { 
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::JournalEntryTestUnit.Units.JournalEntryTestUnit).TypeHandle);
    }
  }
}
