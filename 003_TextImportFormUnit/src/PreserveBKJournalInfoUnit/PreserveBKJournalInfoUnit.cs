/*
 * Copies journals, their journal entries and ledger entries out of an accounts manager into a
 * nested TList of J_Item, JE_Item and LE_Item objects, and later writes such a list back.
 * GetCurrentJournalEntryInfo walks every journal, queries entries for one origin id (cancelled or
 * not, optionally only one financial year), copies each ledger entry's account id, text, date and
 * amount, and can delete what it has read. SetCurrentJournalEntryInfo takes that list back,
 * recreates missing journals, and adds entries only when their date lies inside a known financial
 * year, under an origin it adds if missing. It frees the items and the list itself as it goes, so
 * the list is consumed by the call. The three item classes are plain containers, and J_Item and
 * JE_Item create their child TList in their constructors.
 */
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace PreserveBKJournalInfoUnit
{
  [TUnitName("PreserveBKJournalInfoUnit")]
  public partial class TPreserveInfo
  {
    /// <summary>
    /// Returns one J_Item per journal from an unfiltered journal query, including journals with no
    /// matching entries, so the list length equals the journal count. With DeleteJournalInfo true,
    /// each ledger entry is deleted right after it is copied, and its journal entry after all of
    /// its ledger entries. The returned list and its items are owned by the caller;
    /// SetCurrentJournalEntryInfo frees them.
    /// </summary>
    [TMethod(4u)]
    public static TList GetCurrentJournalEntryInfo(MetaClass Self,
      AccountsManagerInterfaceUnit.IAccountsManager AM,
      int JEOriginId,
      bool DeleteJournalInfo,
      [DefaultParameterValue(true)]
      bool GetPreviousYears)
    {
      TList Result;
      LE_Item LEC;
      JE_Item JEC;
      int LEI,
        JEI;
      TList JList;
      J_Item JC;
      AccountsManagerInterfaceUnit.IJournalList Journals;
      AccountsManagerInterfaceUnit.IJournal Journal;
      AccountsManagerInterfaceUnit.IJournalEntryList JournalEntries;
      AccountsManagerInterfaceUnit.IJournalEntry JE;
      AccountsManagerInterfaceUnit.ILedgerEntryList LedgerEntries;
      AccountsManagerInterfaceUnit.ILedgerEntry LE;
      AccountsManagerInterfaceUnit.IJournalEntryQuery JEQ;
      AccountsManagerInterfaceUnit.ILedgerEntryQuery LEQ;
      AccountsManagerInterfaceUnit.IAccountQuery AQ;
      AccountsManagerInterfaceUnit.IFinancialYearList Years;
      int J;
      int[] OriginIds;
      Journals = AM.GetJournalList(AM.NewJournalQuery());
      JEQ = AM.NewJournalEntryQuery();
      // DontCare makes cancelled and uncancelled entries both match; the cancelled state is kept
      // in JE_Cancelled so it can be restored later.
      JEQ.SetCancelled(AccountsManagerInterfaceUnit.TExtendedBoolean.TExtended_DontCare);
      // The query takes an array of origin ids, so the single JEOriginId is wrapped in a
      // one-element array.
      OriginIds = new int[1];
      OriginIds[0] = JEOriginId;
      JEQ.SetArrayOfJournalEntryOriginUniqueId(OriginIds);
      // Years is used only when GetPreviousYears is false, to restrict the query to the unique id
      // of the first (and only) year in this list.
      Years = AM.GetLastXFinancialYearList(1);

      if (!GetPreviousYears)
        JEQ.SetFinancialYearUniqueId(Years.GetFinancialYear(0).GetUniqueId());

      LEQ = AM.NewLedgerEntryQuery();
      AQ = AM.NewAccountQuery();
      JList = new TList();
      // JEQ is reused for every journal: the origin and year filters set above stay in place, and
      // only the journal unique id changes on each pass.
      for (J = 0; J <= Journals.GetCount() - 1; J++)
      {
        Journal = Journals.GetJournal(J);
        // JC is added to JList before its entries are read, so a journal whose entry query returns
        // nothing still appears with an empty JE_List.
        JC = new J_Item();
        JC.J_Id = Journal.GetJournalId();
        JList.Add(JC);
        JEQ.SetJournalUniqueId(Journal.GetUniqueId());
        JournalEntries = AM.GetJournalEntryList(JEQ);
        for (JEI = 0; JEI <= JournalEntries.GetCount() - 1; JEI++)
        {
          JE = JournalEntries.GetJournalEntry(JEI);
          JEC = new JE_Item();
          JEC.JE_Id = JE.GetJournalEntryId();
          JEC.JE_Text = JE.GetJournalEntryText();
          JEC.JE_Date = JE.GetJournalEntryDate();
          JEC.JE_Cancelled = JE.GetCancelled();
          JC.JE_List.Add(JEC);
          // LEQ is reused in the same way, with only the journal entry unique id changing per
          // entry.
          LEQ.SetJournalEntryUniqueId(JE.GetUniqueId());
          LedgerEntries = AM.GetLedgerEntryList(LEQ);
          for (LEI = 0; LEI <= LedgerEntries.GetCount() - 1; LEI++)
          {
            LE = LedgerEntries.GetLedgerEntry(LEI);
            LEC = new LE_Item();
            // The account's AccountId is stored rather than its unique id, because
            // SetCurrentJournalEntryInfo looks accounts up again with GetAccount(LEC.Account). The
            // first account in the query result is taken.
            AQ.SetAccountUniqueId(LE.GetAccountUniqueId());
            LEC.Account = AM.GetAccountList(AQ).GetAccount(0).AccountId;
            LEC.LE_Text = LE.GetLedgerEntryText();
            LEC.LE_Date = LE.GetLedgerEntryDate();
            LEC.Amount = LE.GetAmount();
            JEC.LE_List.Add(LEC);
            // The ledger entry is deleted only after all of its fields have been copied into LEC.
            if (DeleteJournalInfo) AM.DeleteLedgerEntry(LE);
          }
          // The journal entry is deleted only after its ledger-entry loop has finished.
          if (DeleteJournalInfo) AM.DeleteJournalEntry(JE);
        }
      }
      Result = JList;
      return Result;
    }

    /// <summary>
    /// Consumes JournalInfoList: the finally block frees the list even if an exception occurs, so
    /// the caller must not use it afterwards. Each LE_Item and JE_Item is freed once written, and
    /// each J_Item once processed.
    /// </summary>
    [TMethod(4u)]
    public static void SetCurrentJournalEntryInfo(MetaClass Self,
      AccountsManagerInterfaceUnit.IAccountsManager AM,
      TList JournalInfoList)
    {
      AccountsManagerInterfaceUnit.IJournalList Journals;
      LE_Item LEC;
      J_Item JC;
      JE_Item JEC;
      int JEI,
        LEI,
        OriginId,
        J;
      AccountsManagerInterfaceUnit.IJournal IJ;
      AccountsManagerInterfaceUnit.IJournalEntry JE;
      AccountsManagerInterfaceUnit.ILedgerEntry LE;
      int Y;
      AccountsManagerInterfaceUnit.IAccount A;
      AccountsManagerInterfaceUnit.IFinancialYearList Years;
      Journals = AM.GetJournalList(AM.NewJournalQuery());
      // Every recreated entry gets this origin's unique id, whatever origin id was used when the
      // list was captured.
      OriginId = AM.AddJournalEntryOriginIfNotExistsGetUniqueId("Re", "Example Audit");
      // Y is the count of all financial years, so the next call asks for that many years and
      // CheckDate tests dates against the whole returned list.
      Y = AM.GetFinancialYearList(AM.NewFinancialYearQuery()).GetCount();
      Years = AM.GetLastXFinancialYearList(Y);

      try
      {
        for (J = 0; J <= JournalInfoList.Count - 1; J++)
        {
          JC = (J_Item)JournalInfoList.get_Items(J);
          // Journals is read once before the loop; journals created below are not appended to it.
          IJ = FindJournal(Journals, JC);
          if (IJ == null)
          {
            IJ = AM.NewJournal(JC.J_Id);
            AM.AddOrModifyJournal(IJ);
          }

          for (JEI = 0; JEI <= JC.JE_List.Count - 1; JEI++)
          {
            JEC = (JE_Item)JC.JE_List.get_Items(JEI);
            // An entry whose date falls in none of the years is skipped together with all of its
            // ledger entries.
            if (CheckDate(JEC.JE_Date, Years))
            {
              JE = AM.NewJournalEntry();
              JE.SetJournalUniqueId(IJ.GetUniqueId());
              JE.SetJournalEntryId(JEC.JE_Id);
              JE.SetJournalEntryOriginUniqueId(OriginId);
              JE.SetJournalEntryText(JEC.JE_Text);
              JE.SetJournalEntryDate(JEC.JE_Date);
              // CancelJournalEntry is called on the new entry before AddOrModifyJournalEntry, so
              // it runs before the entry is saved.
              if (JEC.JE_Cancelled)
                AM.CancelJournalEntry(JE);
              AM.AddOrModifyJournalEntry(JE);

              for (LEI = 0; LEI <= JEC.LE_List.Count - 1; LEI++)
              {
                LEC = (LE_Item)JEC.LE_List.get_Items(LEI);
                LE = AM.NewLedgerEntry(JE);
                // Accounts are looked up by the AccountId string captured in LE_Item; when none is
                // found, a new account is created with that id and a fixed name, so the ledger
                // entry always has an account to point to.
                A = AM.GetAccount(LEC.Account);

                if (A == null)
                {
                  A = AM.NewAccount();
                  A.AccountId = LEC.Account;
                  A.SetAccountName("XXX");
                  AM.AddOrModifyAccount(A);
                }

                LE.SetAccountUniqueId(A.GetUniqueId());
                // The order number is the 0-based position in LE_List, so ledger entries keep the
                // order in which they were captured.
                LE.SetOrderNumberWithinJournalEntry(LEI);
                LE.SetLedgerEntryText(LEC.LE_Text);
                LE.SetLedgerEntryDate(LEC.LE_Date);
                LE.SetAmount(LEC.Amount);
                AM.AddOrModifyLedgerEntry(LE, -1);
                LEC.Free();
              }

              // JEC is freed only inside the date check; an entry that fails CheckDate is not
              // freed here.
              JEC.Free();
            }
          }

          // JC is freed after all of its entries have been handled.
          JC.Free();
        }
      }
      finally
      {
        // Runs on success and on failure, so the passed list is always released.
        JournalInfoList.Free();
      }
    }

    /// <summary>
    /// Free and the class-information members below only forward to TObjectHelper with this
    /// instance or with Self.
    /// </summary>
    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
    public __na21253d601aa31a4612b438b ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    [TMethod(4u)]
    public static string ClassName(MetaClass Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [TMethod(4u)]
    public static bool ClassNameIs(MetaClass Self, [In]
    string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod(4u)]
    [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
    public static __na21253d601aa31a4612b438b ClassParent(MetaClass Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethod(4u)]
    public static System.Type ClassInfo(MetaClass Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethod(4u)]
    public static bool InheritsFrom(MetaClass Self, __na21253d601aa31a4612b438b AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod(4u)]
    public static MemberInfo MethodAddress(MetaClass Self, [In]
    string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod(4u)]
    public static string MethodName(MetaClass Self, MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([In]
    string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// Forces the unit-level type's static initializer to run before this class is used; the item
    /// classes below do the same.
    /// </summary>
    static TPreserveInfo()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PreserveBKJournalInfoUnit.Units.PreserveBKJournalInfoUnit).TypeHandle);
    }

    public TPreserveInfo()
    {
    }

    /// <summary>
    /// Matches when Date is no earlier than a year's begin date and no later than its end date, so
    /// a date equal to a begin date matches that year.
    /// </summary>
    static private bool CheckDate([TDate]
      TDateTime Date,
      AccountsManagerInterfaceUnit.IFinancialYearList Years)
    {
      bool Result;
      // The loop stops at the first year containing Date; with an empty Years list the result
      // stays false.
      int Y;
      Result = false;
      for (Y = 0; Y <= Years.GetCount() - 1; Y++)
      {
        if (Date >= Years.GetFinancialYear(Y).GetBeginDate() && Date <= Years.GetFinancialYear(Y).GetEndDate())
        {
          Result = true;
          break;
        }
      }
      return Result;
    }

    /// <summary>
    /// Returns the first journal for which the helper comparison of JI.J_Id and GetJournalId yields
    /// zero, or null when none does, so the caller then creates the journal.
    /// </summary>
    static private AccountsManagerInterfaceUnit.IJournal FindJournal(AccountsManagerInterfaceUnit.IJournalList Journals,
      J_Item JI)
    {
      AccountsManagerInterfaceUnit.IJournal Result;
      int J;
      Result = null;
      for (J = 0; J <= Journals.GetCount() - 1; J++)
      {
        AccountsManagerInterfaceUnit.IJournal Journal = Journals.GetJournal(J);
        if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(JI.J_Id, Journal.GetJournalId()) == 0)
        {
          Result = Journal;
          break;
        }
      }
      return Result;
    }
  }

  partial class J_Item
  {
    /// <summary>
    /// Journal id copied from GetJournalId; used both to find an existing journal and to create a
    /// missing one.
    /// </summary>
    public string J_Id;
    /// <summary>
    /// Holds JE_Item objects; it is created in the constructor, so it is never null for a
    /// constructed item.
    /// </summary>
    public TList JE_List;

    public J_Item() : base()
    {
      JE_List = new TList();
    }

    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
    public __na21253d601aa31a4612b438b ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    [TMethod(4u)]
    public static string ClassName(MetaClass Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [TMethod(4u)]
    public static bool ClassNameIs(MetaClass Self, [In]
    string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod(4u)]
    [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
    public static __na21253d601aa31a4612b438b ClassParent(MetaClass Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethod(4u)]
    public static System.Type ClassInfo(MetaClass Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethod(4u)]
    public static bool InheritsFrom(MetaClass Self, __na21253d601aa31a4612b438b AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod(4u)]
    public static MemberInfo MethodAddress(MetaClass Self, [In]
    string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod(4u)]
    public static string MethodName(MetaClass Self, MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([In]
    string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    static J_Item()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PreserveBKJournalInfoUnit.Units.PreserveBKJournalInfoUnit).TypeHandle);
    }
  }

  partial class JE_Item
  {
    /// <summary>
    /// Journal entry id, text, date and cancelled flag, copied from the source entry and written
    /// back onto the new entry.
    /// </summary>
    public string JE_Id;
    public string JE_Text;
    public TDateTime JE_Date;
    public bool JE_Cancelled;
    /// <summary>
    /// Holds LE_Item objects in their original order; that order becomes each ledger entry's order
    /// number when written back.
    /// </summary>
    public TList LE_List;

    public JE_Item() : base()
    {
      LE_List = new TList();
    }

    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
    public __na21253d601aa31a4612b438b ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    [TMethod(4u)]
    public static string ClassName(MetaClass Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [TMethod(4u)]
    public static bool ClassNameIs(MetaClass Self, [In]
    string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod(4u)]
    [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
    public static __na21253d601aa31a4612b438b ClassParent(MetaClass Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethod(4u)]
    public static System.Type ClassInfo(MetaClass Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethod(4u)]
    public static bool InheritsFrom(MetaClass Self, __na21253d601aa31a4612b438b AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod(4u)]
    public static MemberInfo MethodAddress(MetaClass Self, [In]
    string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod(4u)]
    public static string MethodName(MetaClass Self, MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([In]
    string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    static JE_Item()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PreserveBKJournalInfoUnit.Units.PreserveBKJournalInfoUnit).TypeHandle);
    }
  }

  partial class LE_Item
  {
    public string LE_Text;
    /// <summary>
    /// The account's AccountId, not its unique id, so the account can be found or recreated by id.
    /// </summary>
    public string Account;
    /// <summary>
    /// The amount as read with GetAmount and written back unchanged with SetAmount.
    /// </summary>
    public Currency Amount;
    public TDateTime LE_Date;

    public LE_Item() : base()
    {
    }

    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
    public __na21253d601aa31a4612b438b ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    [TMethod(4u)]
    public static string ClassName(MetaClass Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [TMethod(4u)]
    public static bool ClassNameIs(MetaClass Self, [In]
    string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod(4u)]
    [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
    public static __na21253d601aa31a4612b438b ClassParent(MetaClass Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethod(4u)]
    public static System.Type ClassInfo(MetaClass Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethod(4u)]
    public static bool InheritsFrom(MetaClass Self, __na21253d601aa31a4612b438b AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod(4u)]
    public static MemberInfo MethodAddress(MetaClass Self, [In]
    string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod(4u)]
    public static string MethodName(MetaClass Self, MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([In]
    string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    static LE_Item()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PreserveBKJournalInfoUnit.Units.PreserveBKJournalInfoUnit).TypeHandle);
    }
  }
}
