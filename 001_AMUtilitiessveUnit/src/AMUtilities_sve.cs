/*
 * Wraps two static operations of TAMUtilities_sve in small objects whose fields carry the
 * arguments: one sets SRU codes on an account for a financial year, the other checks for ledger
 * entry comments between two dates. Each operation can then be passed on as a method that takes
 * only a TAccountsDatabase and an untyped data object. Each class has a nested type-reference
 * class deriving from __na21253d601aa31a4612b438b, which holds one shared Instance, records the
 * described class's type handle and builds new objects through Create. Static constructors chain,
 * so touching a type-reference class runs the described class's static constructor, and each
 * helper's static constructor then runs the unit class's static constructor.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Delphi;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;
namespace AMUtilities_sveUnit
{
    [TUnitName("AMUtilities_sveUnit")]
    public partial class TAMUtilities_sve 
    {
      /// Instance Type Reference
      [ComVisible(false)]
      [CLSCompliant(false)]
      public class TAMUtilities_sveType : __na21253d601aa31a4612b438b
      {
        /// <summary>
        /// Shared type reference, assigned by the static constructor below before any other static
        /// member of this class can be reached.
        /// </summary>
        public static TAMUtilities_sveType Instance;
        public TAMUtilities_sveType()
        {
        // FInstanceTypeHandle is inherited from __na21253d601aa31a4612b438b, and storing the
        // handle here ties this reference object to TAMUtilities_sve.
        FInstanceTypeHandle = typeof(TAMUtilities_sve).TypeHandle;
        }
        static TAMUtilities_sveType()
        {
          Instance = new TAMUtilities_sveType();
          // Forces the static constructor of TAMUtilities_sve to run now, so its class-level setup
          // is done before callers reach it through Instance. The runtime runs a class constructor
          // at most once, so a later trigger does not repeat it.
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAMUtilities_sve).TypeHandle);
        }
        /// <summary>
        /// Returns a new TAMUtilities_sve typed as object, so callers must cast it.
        /// </summary>
        public virtual object Create()
        {
          object Result = new TAMUtilities_sve();
          return Result;
        }
      };

    };

    /// <summary>
    /// Holds the account manager, the account and year identifiers and three SRU code values until
    /// a database is supplied, then applies them all in one call of SetSruCodes.
    /// </summary>
    internal class TSetSruCodesHelper 
    {
      public IAccountsManager AM;
      public int AccountUniqueId;
      public int FinancialYearUniqueId;
      public int Sru1;
      public int Sru2;
      public int Sru3;

      public TSetSruCodesHelper(IAccountsManager aAM, int aAccountUniqueId, int aFinancialYearUniqueId, int aSru1, int aSru2, int aSru3)
      {
        AM = aAM;
        AccountUniqueId = aAccountUniqueId;
        FinancialYearUniqueId = aFinancialYearUniqueId;
        Sru1 = aSru1;
        Sru2 = aSru2;
        Sru3 = aSru3;
      }

      /// <summary>
      /// Ignores Data and passes DB with the stored fields to TAMUtilities_sve.SetSruCodes_. The
      /// returned value is null in every case, so the result tells a caller nothing about what was
      /// written.
      /// </summary>
      public object SetSruCodes(TAccountsDatabase DB, object Data)
      {
        object Result = null;
        TAMUtilities_sve.SetSruCodes_(DB, AM, AccountUniqueId, FinancialYearUniqueId, Sru1, Sru2, Sru3);
        return Result;
      }

      public void Free()
      {
        TObjectHelper.Free(this);
      }

      [return: TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
      public __na21253d601aa31a4612b438b ClassType()
      {
        return TObjectHelper.ClassType(this);
      }

      /// <summary>
      /// These class-level methods take the nested type-reference object as Self in place of a
      /// class reference and hand it to TObjectHelper; the second helper repeats the same pattern.
      /// </summary>
      [TMethodAttribute(4u)]
      public static string ClassName(TSetSruCodesHelperType Self)
      {
        return TObjectHelper.ClassName(Self);
      }

      [TMethodAttribute(4u)]
      public static bool ClassNameIs(TSetSruCodesHelperType Self, [In] string Name)
      {
        return TObjectHelper.ClassNameIs(Self, Name);
      }

      [TMethodAttribute(4u)]
      [return: TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
      public static __na21253d601aa31a4612b438b ClassParent(TSetSruCodesHelperType Self)
      {
        return TObjectHelper.ClassParent(Self);
      }

      [TMethodAttribute(4u)]
      public static Type ClassInfo(TSetSruCodesHelperType Self)
      {
        return TObjectHelper.ClassInfo(Self);
      }

      [TMethodAttribute(4u)]
      public static bool InheritsFrom(TSetSruCodesHelperType Self, __na21253d601aa31a4612b438b AClass)
      {
        return TObjectHelper.InheritsFrom(Self, AClass);
      }

      [TMethodAttribute(4u)]
      public static MemberInfo MethodAddress(TSetSruCodesHelperType Self, [In] string AName)
      {
        return TObjectHelper.MethodAddress(Self, AName);
      }

      [TMethodAttribute(4u)]
      public static string MethodName(TSetSruCodesHelperType Self, MemberInfo ACode)
      {
        return TObjectHelper.MethodName(Self, ACode);
      }

      public object FieldAddress([In] string AName)
      {
        return TObjectHelper.FieldAddress(this, AName);
      }

      public void Dispatch(ref object Message)
      {
        TObjectHelper.Dispatch(this, ref Message);
      }

      static TSetSruCodesHelper()
      {
        // Makes sure the static constructor of AMUtilities_sveUnit.Units.AMUtilities_sveUnit has
        // run before any member of this helper is used.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AMUtilities_sveUnit.Units.AMUtilities_sveUnit).TypeHandle);
      }

      /// <summary>
      /// Type reference for TSetSruCodesHelper, passed as Self to the static methods above.
      /// </summary>
      [CLSCompliant(false)]
      [ComVisible(false)]
      public class TSetSruCodesHelperType : __na21253d601aa31a4612b438b
      {
        public static TSetSruCodesHelperType Instance;
        public TSetSruCodesHelperType()
        {
        FInstanceTypeHandle = typeof(TSetSruCodesHelper).TypeHandle;
        }
        static TSetSruCodesHelperType()
        {
          Instance = new TSetSruCodesHelperType();
          // Instance is assigned first, so any code reached from the helper's static constructor
          // that reads Instance finds it already set.
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSetSruCodesHelper).TypeHandle);
        }
        /// <summary>
        /// Takes the same parameters as the constructor, and they are kept unchanged. For example,
        /// Create(am, 12, 3, 7251, 0, 0) yields a helper whose SetSruCodes later forwards 12, 3,
        /// 7251, 0 and 0 to SetSruCodes_.
        /// </summary>
        public virtual object Create(IAccountsManager aAM, int aAccountUniqueId, int aFinancialYearUniqueId, int aSru1, int aSru2, int aSru3)
        {
          object Result = new TSetSruCodesHelper(aAM, aAccountUniqueId, aFinancialYearUniqueId, aSru1, aSru2, aSru3);
          return Result;
        }
      };

    };

    /// <summary>
    /// Carries a start and end date so the comment check can run later against whichever database
    /// is supplied.
    /// </summary>
    internal class TIsThereLedgerEntryCommentsHelper 
    {
      public TDateTime StartDate;
      public TDateTime EndDate;

      public TIsThereLedgerEntryCommentsHelper(TDateTime aStartDate, TDateTime aEndDate)
      {
        StartDate = aStartDate;
        EndDate = aEndDate;
      }

      /// <summary>
      /// Ignores Data and returns, boxed as object, whatever
      /// TAMUtilities_sve.IsThereLedgerEntryComments_ gives for D and the stored dates. The dates
      /// are passed as given, with no check that StartDate comes before EndDate.
      /// </summary>
      public object IsThereLedgerEntryComments(TAccountsDatabase D, object Data)
      {
        object Result = TAMUtilities_sve.IsThereLedgerEntryComments_(D, StartDate, EndDate);
        return Result;
      }

      public void Free()
      {
        TObjectHelper.Free(this);
      }

      [return: TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
      public __na21253d601aa31a4612b438b ClassType()
      {
        return TObjectHelper.ClassType(this);
      }

      [TMethodAttribute(4u)]
      public static string ClassName(TIsThereLedgerEntryCommentsHelperType Self)
      {
        return TObjectHelper.ClassName(Self);
      }

      [TMethodAttribute(4u)]
      public static bool ClassNameIs(TIsThereLedgerEntryCommentsHelperType Self, [In] string Name)
      {
        return TObjectHelper.ClassNameIs(Self, Name);
      }

      [TMethodAttribute(4u)]
      [return: TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
      public static __na21253d601aa31a4612b438b ClassParent(TIsThereLedgerEntryCommentsHelperType Self)
      {
        return TObjectHelper.ClassParent(Self);
      }

      [TMethodAttribute(4u)]
      public static Type ClassInfo(TIsThereLedgerEntryCommentsHelperType Self)
      {
        return TObjectHelper.ClassInfo(Self);
      }

      [TMethodAttribute(4u)]
      public static bool InheritsFrom(TIsThereLedgerEntryCommentsHelperType Self, __na21253d601aa31a4612b438b AClass)
      {
        return TObjectHelper.InheritsFrom(Self, AClass);
      }

      [TMethodAttribute(4u)]
      public static MemberInfo MethodAddress(TIsThereLedgerEntryCommentsHelperType Self, [In] string AName)
      {
        return TObjectHelper.MethodAddress(Self, AName);
      }

      [TMethodAttribute(4u)]
      public static string MethodName(TIsThereLedgerEntryCommentsHelperType Self, MemberInfo ACode)
      {
        return TObjectHelper.MethodName(Self, ACode);
      }

      public object FieldAddress([In] string AName)
      {
        return TObjectHelper.FieldAddress(this, AName);
      }

      public void Dispatch(ref object Message)
      {
        TObjectHelper.Dispatch(this, ref Message);
      }

      static TIsThereLedgerEntryCommentsHelper()
      {
        // Same unit initialization as in TSetSruCodesHelper, run once before this helper's first
        // use.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AMUtilities_sveUnit.Units.AMUtilities_sveUnit).TypeHandle);
      }

      [CLSCompliant(false)]
      [ComVisible(false)]
      public class TIsThereLedgerEntryCommentsHelperType : __na21253d601aa31a4612b438b
      {
        public static TIsThereLedgerEntryCommentsHelperType Instance;
        public TIsThereLedgerEntryCommentsHelperType()
        {
        FInstanceTypeHandle = typeof(TIsThereLedgerEntryCommentsHelper).TypeHandle;
        }
        static TIsThereLedgerEntryCommentsHelperType()
        {
          Instance = new TIsThereLedgerEntryCommentsHelperType();
          // As in the first helper, Instance is already set when the helper's static constructor
          // is triggered.
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIsThereLedgerEntryCommentsHelper).TypeHandle);
        }
        /// <summary>
        /// Returns a new helper as object, and every call of IsThereLedgerEntryComments on that
        /// instance uses the same two dates.
        /// </summary>
        public virtual object Create(TDateTime aStartDate, TDateTime aEndDate)
        {
          object Result = new TIsThereLedgerEntryCommentsHelper(aStartDate, aEndDate);
          return Result;
        }
      };

    };
}
