/*
 * These classes wire up module-style units on top of the Borland runtime. Each unit class has a
 * static constructor that forces the class constructors of the units it depends on to run, in a
 * fixed order, and then calls its own InitializeUnit hook. The two helper classes in
 * AMPeriodValueUnit store the arguments for one period calculation. Each helper exposes an
 * instance method with the TCallDB signature (database, data object, object result), so that
 * method can be handed on as a delegate and later run against a TAccountsDatabase. The interfaces,
 * the delegate and the enum are the small contracts these units share.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace AccountsManagerWorkerThreadUnit.Units
{

   public sealed class AccountsManagerWorkerThreadUnit
   {


      /// <summary>
      /// Dependency class constructors run in the listed order, so each unit listed earlier is
      /// already initialised by the time a later one starts. Moving or removing an entry changes
      /// what state is ready when InitializeUnit runs.
      /// </summary>
      static AccountsManagerWorkerThreadUnit()
      {
          RuntimeHelpers.RunClassConstructor(typeof(AccountsManagerWorkerThreadUnit).TypeHandle);
          RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
          RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
          RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
          RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Contnrs).TypeHandle);
          RuntimeHelpers.RunClassConstructor(typeof(AccountsDbUnit.Units.AccountsDbUnit).TypeHandle);
          RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SyncObjs).TypeHandle);
          RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
          RuntimeHelpers.RunClassConstructor(typeof(DelphiUnityUnit.Units.DelphiUnityUnit).TypeHandle);
          RuntimeHelpers.RunClassConstructor(typeof(ILogDataFacadeDelphiUnit.Units.ILogDataFacadeDelphiUnit).TypeHandle);
          // Called only after every dependency listed above has been initialised, so any setup
          // placed in InitializeUnit can rely on those units.
          Units.AccountsManagerWorkerThreadUnit.InitializeUnit();
      }

      /// <summary>
      /// Empty hook. It is invoked once from the static constructor, and the runtime runs a static
      /// constructor at most once per type.
      /// </summary>
      public static void InitializeUnit()
      {
      }

      /// <summary>
      /// Holds one private static field for each type this unit declares. Nothing in the shown code
      /// assigns or reads these fields.
      /// </summary>
      private static class UnitReferences
      {
         private static IAccountsManagerWorkerThreadFeature IAccountsManagerWorkerThreadFeature;
         private static TAccountsManagerWorkerThreadFeatureMock TAccountsManagerWorkerThreadFeatureMock;
         private static TAccountsManagerWorkerThread TAccountsManagerWorkerThread;
      }
   }
}

namespace ConvertMdbToSQLiteUnit.Units
{

   public sealed class ConvertMdbToSQLiteUnit
   {


      /// <summary>
      /// Same pattern as the worker-thread unit: the system, SysUtils, Windows and shared units are
      /// initialised in this order before the empty InitializeUnit hook runs.
      /// </summary>
      static ConvertMdbToSQLiteUnit()
      {
          RuntimeHelpers.RunClassConstructor(typeof(ConvertMdbToSQLiteUnit).TypeHandle);
          RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
          RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
          RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
          RuntimeHelpers.RunClassConstructor(typeof(DelphiUnityUnit.Units.DelphiUnityUnit).TypeHandle);
          RuntimeHelpers.RunClassConstructor(typeof(CyveviaSystemTypes.Units.CyveviaSystemTypes).TypeHandle);
          RuntimeHelpers.RunClassConstructor(typeof(CyveviaAnalyticsUnit.Units.CyveviaAnalyticsUnit).TypeHandle);
          Units.ConvertMdbToSQLiteUnit.InitializeUnit();
      }

      public static void InitializeUnit()
      {
      }

      private static class UnitReferences
      {
         private static IConvertMdbToSQLite IConvertMdbToSQLite;
         private static TConvertMdbToSQLiteHelper TConvertMdbToSQLiteHelper;
         private static TConvertMdbToSQLiteMock TConvertMdbToSQLiteMock;
      }
   }
}

namespace SQLiteFeatureUnit.Units
{

   public sealed class SQLiteFeatureUnit
   {


      /// <summary>
      /// The shortest dependency chain of the three units: only the system unit and DelphiUnityUnit
      /// are initialised before InitializeUnit.
      /// </summary>
      static SQLiteFeatureUnit()
      {
          RuntimeHelpers.RunClassConstructor(typeof(SQLiteFeatureUnit).TypeHandle);
          RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
          RuntimeHelpers.RunClassConstructor(typeof(DelphiUnityUnit.Units.DelphiUnityUnit).TypeHandle);
          Units.SQLiteFeatureUnit.InitializeUnit();
      }

      public static void InitializeUnit()
      {
      }

      private static class UnitReferences
      {
         private static ISQLiteFeature ISQLiteFeature;
         private static TSQLiteFeatureHelper TSQLiteFeatureHelper;
         private static TSQLiteFeatureMock TSQLiteFeatureMock;
      }
   }
}
namespace AMPeriodValueUnit
{

   [TUnitName("AMPeriodValueUnit")]
   internal partial class TGetAccountPeriodValuesHelper
   {

      /// <summary>
      /// These four fields are copied from the constructor arguments and read back unchanged when
      /// the calculation runs. Changing them between construction and that call changes which
      /// account and period get queried.
      /// </summary>
      public String AccountId;
      public TDateTime StartDate;
      public TDateTime EndDate;
      public Boolean UseOnlyPeriodChanges;

      /// <summary>
      /// No checking happens here. A null account id or a start date after the end date is stored
      /// as is and passed straight to TCalcPeriodValues.
      /// </summary>
      public TGetAccountPeriodValuesHelper([In]String aAccountId, [In]TDateTime aStartDate, [In]TDateTime aEndDate, Boolean aUseOnlyPeriodChanges)
      {
         AccountId = aAccountId;
         StartDate = aStartDate;
         EndDate = aEndDate;
         UseOnlyPeriodChanges = aUseOnlyPeriodChanges;
      }

      /// <summary>
      /// Matches the TCallDB delegate signature, so this method can be passed as that delegate. The
      /// Data argument is ignored; every input comes from the fields set by the constructor.
      /// </summary>
      public Object GetAccountPeriodValues(AccountsDbUnit.TAccountsDatabase DB, Object Data)
      {
         // The result object from TCalcPeriodValues is returned unwrapped, so callers must know
         // its runtime type in order to cast it.
         Object result = TCalcPeriodValues.GetAccountPeriodValues_(DB, AccountId, StartDate, EndDate, UseOnlyPeriodChanges);
         return result;
      }

      /// <summary>
      /// Freeing goes through TObjectHelper rather than any cleanup in this class. The class holds
      /// only strings, dates and a Boolean, so it owns nothing else that needs releasing.
      /// </summary>
      public void Free()
      {
         TObjectHelper.Free(this);
      }

      [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
      public __na21253d601aa31a4612b438b ClassType()
      {
         __na21253d601aa31a4612b438b result = TObjectHelper.ClassType(this);
         return result;
      }

      /// <summary>
      /// This static member and the ones after it take Self as a first parameter and forward it
      /// unchanged to the matching TObjectHelper routine, adding no logic of their own.
      /// </summary>
      [TMethod(4u)]
      public static String ClassName(TGetAccountPeriodValuesHelper.hx Self)
      {
         String result = TObjectHelper.ClassName(Self);
         return result;
      }

      [TMethod(4u)]
      public static Boolean ClassNameIs(TGetAccountPeriodValuesHelper.hx Self, [In]String Name)
      {
         Boolean result = TObjectHelper.ClassNameIs(Self, Name);
         return result;
      }

      [TMethod(4u)]
      [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
      public static __na21253d601aa31a4612b438b ClassParent(TGetAccountPeriodValuesHelper.hx Self)
      {
         __na21253d601aa31a4612b438b result = TObjectHelper.ClassParent(Self);
         return result;
      }

      [TMethod(4u)]
      public static Type ClassInfo(TGetAccountPeriodValuesHelper.hx Self)
      {
         Type result = TObjectHelper.ClassInfo(Self);
         return result;
      }

      [TMethod(4u)]
      public static Boolean InheritsFrom(TGetAccountPeriodValuesHelper.hx Self, __na21253d601aa31a4612b438b AClass)
      {
         Boolean result = TObjectHelper.InheritsFrom(Self, AClass);
         return result;
      }

      [TMethod(4u)]
      public static MemberInfo MethodAddress(TGetAccountPeriodValuesHelper.hx Self, [In]String AName)
      {
         MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
         return result;
      }

      [TMethod(4u)]
      public static String MethodName(TGetAccountPeriodValuesHelper.hx Self, MemberInfo ACode)
      {
         String result = TObjectHelper.MethodName(Self, ACode);
         return result;
      }

      /// <summary>
      /// Looks up a field by name through TObjectHelper. Whatever that routine returns for an
      /// unknown name is passed back unchanged.
      /// </summary>
      public Object FieldAddress([In]String AName)
      {
         Object result = TObjectHelper.FieldAddress(this, AName);
         return result;
      }

      /// <summary>
      /// Message is passed by reference, so any change TObjectHelper.Dispatch makes to it is
      /// visible to the caller.
      /// </summary>
      public void Dispatch(ref System.Object Message)
      {
         TObjectHelper.Dispatch(this, ref Message);
      }

      /// <summary>
      /// Makes sure the AMPeriodValueUnit unit class has been initialised before this helper type
      /// is first used.
      /// </summary>
      static TGetAccountPeriodValuesHelper()
      {
          RuntimeHelpers.RunClassConstructor(typeof(AMPeriodValueUnit.Units.AMPeriodValueUnit).TypeHandle);
      }
   }
}


namespace AMPeriodValueUnit
{

   [TUnitName("AMPeriodValueUnit")]
   internal partial class TSumPeriodValuesForEachAccountHelper
   {

      /// <summary>
      /// The list is stored by reference rather than copied. Adding or removing accounts before the
      /// delegate runs changes which accounts are summed, and a null list is passed through
      /// unchecked.
      /// </summary>
      public TStringList Accounts;
      public TDateTime StartDate;
      public TDateTime EndDate;

      public TSumPeriodValuesForEachAccountHelper(TStringList aAccounts, TDateTime aStartDate, TDateTime aEndDate)
      {
         Accounts = aAccounts;
         StartDate = aStartDate;
         EndDate = aEndDate;
      }

      /// <summary>
      /// Like the single-account helper, this ignores Data and sends the stored account list and
      /// date range to TCalcPeriodValues. It offers no option to use only period changes.
      /// </summary>
      public Object SumPeriodValuesForEachAccount(AccountsDbUnit.TAccountsDatabase DB, Object Data)
      {
         Object result = TCalcPeriodValues.SumPeriodValuesForEachAccount_(DB, Accounts, StartDate, EndDate);
         return result;
      }

      public void Free()
      {
         TObjectHelper.Free(this);
      }

      [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
      public __na21253d601aa31a4612b438b ClassType()
      {
         __na21253d601aa31a4612b438b result = TObjectHelper.ClassType(this);
         return result;
      }

      /// <summary>
      /// Each of these static members forwards Self to TObjectHelper with no extra logic, mirroring
      /// the members of the single-account helper.
      /// </summary>
      [TMethod(4u)]
      public static String ClassName(TSumPeriodValuesForEachAccountHelper.hy Self)
      {
         String result = TObjectHelper.ClassName(Self);
         return result;
      }

      [TMethod(4u)]
      public static Boolean ClassNameIs(TSumPeriodValuesForEachAccountHelper.hy Self, [In]String Name)
      {
         Boolean result = TObjectHelper.ClassNameIs(Self, Name);
         return result;
      }

      [TMethod(4u)]
      [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
      public static __na21253d601aa31a4612b438b ClassParent(TSumPeriodValuesForEachAccountHelper.hy Self)
      {
         __na21253d601aa31a4612b438b result = TObjectHelper.ClassParent(Self);
         return result;
      }

      [TMethod(4u)]
      public static Type ClassInfo(TSumPeriodValuesForEachAccountHelper.hy Self)
      {
         Type result = TObjectHelper.ClassInfo(Self);
         return result;
      }

      [TMethod(4u)]
      public static Boolean InheritsFrom(TSumPeriodValuesForEachAccountHelper.hy Self, __na21253d601aa31a4612b438b AClass)
      {
         Boolean result = TObjectHelper.InheritsFrom(Self, AClass);
         return result;
      }

      [TMethod(4u)]
      public static MemberInfo MethodAddress(TSumPeriodValuesForEachAccountHelper.hy Self, [In]String AName)
      {
         MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
         return result;
      }

      [TMethod(4u)]
      public static String MethodName(TSumPeriodValuesForEachAccountHelper.hy Self, MemberInfo ACode)
      {
         String result = TObjectHelper.MethodName(Self, ACode);
         return result;
      }

      public Object FieldAddress([In]String AName)
      {
         Object result = TObjectHelper.FieldAddress(this, AName);
         return result;
      }

      public void Dispatch(ref System.Object Message)
      {
         TObjectHelper.Dispatch(this, ref Message);
      }

      /// <summary>
      /// Initialises the same unit class as the other helper, so either helper can be used first.
      /// </summary>
      static TSumPeriodValuesForEachAccountHelper()
      {
          RuntimeHelpers.RunClassConstructor(typeof(AMPeriodValueUnit.Units.AMPeriodValueUnit).TypeHandle);
      }
   }
}
namespace AccountsManagerWorkerThreadUnit
{

   /// <summary>
   /// The Guid attribute gives this interface a fixed identity for COM-style lookup. Changing the
   /// value breaks any lookup by the old GUID.
   /// </summary>
   [Guid("65680A3D-FB2A-44B9-8AF9-0C5140DCB77B")]
   [TUnitName("AccountsManagerWorkerThreadUnit")]
   public interface IAccountsManagerWorkerThreadFeature
   {
      /// <summary>
      /// A single yes/no query. Callers can switch behaviour on its result without knowing which
      /// implementation answers.
      /// </summary>
      Boolean FeatureEnabled();
   }
}


namespace ConvertMdbToSQLiteUnit
{

   [TUnitName("ConvertMdbToSQLiteUnit")]
   [Guid("E00C4FFC-25DE-431E-B061-4A94756EADF3")]
   public interface IConvertMdbToSQLite
   {
      /// <summary>
      /// Each conversion direction has a Boolean form that takes both source and destination
      /// filenames, and a String form that takes only the source and the database type. A String
      /// identifier is later passed to the matching Get method along with a destination filename.
      /// </summary>
      Boolean ConvertMdbToSQLite(String aFromDBFilename, String aToDBFileName, String aDBType);
      String ConvertMdbToSQLiteAsync(String aFromDBFilename, String aDBType);
      Boolean GetConvertedSQLite(String aIdentifier, String aToDBFilename);
      Boolean ConvertSQLiteToMdb(String aFromDBFilename, String aToDBFilename, String aDBType);
      String ConvertSQLiteToMdbAsync(String aFromDBFilename, String aDBType);
      Boolean GetConvertedMdb(String aIdentifier, String aToDBFilename);
   }
}


namespace SQLiteFeatureUnit
{

   /// <summary>
   /// This separate GUID keeps this interface distinct from IAccountsManagerWorkerThreadFeature,
   /// even though both declare the same single method.
   /// </summary>
   [Guid("9D296F36-5269-4386-B249-D3F24B4C0903")]
   [TUnitName("SQLiteFeatureUnit")]
   public interface ISQLiteFeature
   {
      Boolean FeatureEnabled();
   }
}
namespace AccountsDbUnit
{

   /// <summary>
   /// Shared callback shape for work run against a TAccountsDatabase. The helpers' instance methods
   /// fit it exactly, and the object parameter and result let callers pass and get back values of
   /// any type.
   /// </summary>
   [TUnitName("AccountsDbUnit")]
   public delegate Object TCallDB(TAccountsDatabase DB, Object Data);
}


namespace AMConstantsUnit
{

   /// <summary>
   /// Backed by a byte, so each value takes one byte, and the two events are numbered 0 for the
   /// import start and 1 for the import end.
   /// </summary>
   [TUnitName("AMConstantsUnit")]
   public enum TAmDbEvent: byte
   {
      adeSieImportStart = 0,
      adeSieImportEnd = 1,
   }
}
