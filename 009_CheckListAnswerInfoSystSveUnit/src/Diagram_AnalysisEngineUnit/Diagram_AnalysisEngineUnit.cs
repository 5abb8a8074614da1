/*
 * Packs three TDiagramAnalysEngine queries into small objects that capture their arguments when
 * built and run the query later through Run. Run receives an accounts database. The first-period
 * helper needs an accounts manager and an account list, and the difference and total helpers also
 * take a first-period TDateTime from their caller. Each Run passes the engine's metaclass
 * instance, the captured values and the given database to a static engine method, then returns
 * that result as an object. None of the three uses Run's Data argument.
 */
using System;
using System.Reflection;
using Borland.Delphi;
using AccountsDbUnit;

namespace Diagram_AnalysisEngineUnit
{
    internal partial class TGetFirstPeriodHelper
    {
        /// <summary>
        /// Stored as given and passed on unchanged each time Run is called.
        /// </summary>
        internal AccountsManagerInterfaceUnit.IAccountsManager FAccountsManager;
        /// <summary>
        /// Kept in whatever string form the engine method expects. It is not parsed or checked
        /// here.
        /// </summary>
        internal string FAccountList;

        /// <summary>
        /// Only stores the arguments. No engine work happens until Run.
        /// </summary>
        public TGetFirstPeriodHelper(AccountsManagerInterfaceUnit.IAccountsManager aAccountsManager, string aAccountList)
        {
            FAccountsManager = aAccountsManager;
            FAccountList = aAccountList;
        }

        /// <summary>
        /// Nothing is cached, so each call repeats the engine query against the database passed in
        /// that time.
        /// </summary>
        public object Run(TAccountsDatabase DB, object Data)
        {
            return TDiagramAnalysEngine.GetFirstPeriod_(TDiagramAnalysEngine.TMetaClass.Instance, FAccountsManager, FAccountList, DB);
        }

        /// <summary>
        /// Delphi-style TObject members, each a one-line delegation to TObjectHelper with this or
        /// the given metaclass.
        /// </summary>
        public void Free()
        {
            Borland.Delphi.TObjectHelper.Free(this);
        }

        public TClass ClassType()
        {
            return Borland.Delphi.TObjectHelper.ClassType(this);
        }

        public static string ClassName(TMetaClass Self)
        {
            return Borland.Delphi.TObjectHelper.ClassName(Self);
        }

        public static bool ClassNameIs(TMetaClass Self, string Name)
        {
            return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }

        public static TClass ClassParent(TMetaClass Self)
        {
            return Borland.Delphi.TObjectHelper.ClassParent(Self);
        }

        public static Type ClassInfo(TMetaClass Self)
        {
            return Borland.Delphi.TObjectHelper.ClassInfo(Self);
        }

        public static bool InheritsFrom(TMetaClass Self, TClass AClass)
        {
            return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static MemberInfo MethodAddress(TMetaClass Self, string AName)
        {
            return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        public static string MethodName(TMetaClass Self, MemberInfo ACode)
        {
            return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress(string AName)
        {
            return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
    }

    internal partial class TGetDataObjetsDifferenceHelper
    {
        /// <summary>
        /// Same role as in TGetFirstPeriodHelper: handed unchanged to the engine on every Run.
        /// </summary>
        internal AccountsManagerInterfaceUnit.IAccountsManager FAccountsManager;
        internal string FAccountList;
        /// <summary>
        /// Start period for the engine query, fixed at construction. It is not compared with the
        /// account list here.
        /// </summary>
        internal TDateTime FFirstPeriod;

        /// <summary>
        /// Only captures the three values. A different period needs a new helper.
        /// </summary>
        public TGetDataObjetsDifferenceHelper(AccountsManagerInterfaceUnit.IAccountsManager aAccountsManager,
                                              string aAccountList, TDateTime FirstPeriod)
        {
            FAccountsManager = aAccountsManager;
            FAccountList = aAccountList;
            FFirstPeriod = FirstPeriod;
        }

        public object Run(TAccountsDatabase DB, object Data)
        {
            // Returns whatever GetDataObjetsDifference yields, as object. The Data argument plays
            // no part.
            return TDiagramAnalysEngine.GetDataObjetsDifference(TDiagramAnalysEngine.TMetaClass.Instance, FAccountsManager, FAccountList, FFirstPeriod, DB);
        }

        /// <summary>
        /// Delphi-style TObject members that only delegate to TObjectHelper.
        /// </summary>
        public void Free()
        {
            Borland.Delphi.TObjectHelper.Free(this);
        }

        public TClass ClassType()
        {
            return Borland.Delphi.TObjectHelper.ClassType(this);
        }

        public static string ClassName(TMetaClass Self)
        {
            return Borland.Delphi.TObjectHelper.ClassName(Self);
        }

        public static bool ClassNameIs(TMetaClass Self, string Name)
        {
            return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }

        public static TClass ClassParent(TMetaClass Self)
        {
            return Borland.Delphi.TObjectHelper.ClassParent(Self);
        }

        public static Type ClassInfo(TMetaClass Self)
        {
            return Borland.Delphi.TObjectHelper.ClassInfo(Self);
        }

        public static bool InheritsFrom(TMetaClass Self, TClass AClass)
        {
            return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static MemberInfo MethodAddress(TMetaClass Self, string AName)
        {
            return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        public static string MethodName(TMetaClass Self, MemberInfo ACode)
        {
            return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress(string AName)
        {
            return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
    }

    internal partial class TGetDataObjetsTotalHelper
    {
        internal AccountsManagerInterfaceUnit.IAccountsManager FAccountsManager;
        internal string FAccountList;
        /// <summary>
        /// Start period fixed at construction and passed to the engine on every Run.
        /// </summary>
        internal TDateTime FFirstPeriod;

        /// <summary>
        /// Takes the same arguments as the difference helper. Both built from the same values query
        /// the same accounts and start period.
        /// </summary>
        public TGetDataObjetsTotalHelper(AccountsManagerInterfaceUnit.IAccountsManager aAccountsManager,
                                         string aAccountList, TDateTime FirstPeriod)
        {
            FAccountsManager = aAccountsManager;
            FAccountList = aAccountList;
            FFirstPeriod = FirstPeriod;
        }

        public object Run(TAccountsDatabase DB, object Data)
        {
            // Same shape as the difference helper, but calls GetDataObjetsTotal.
            return TDiagramAnalysEngine.GetDataObjetsTotal(TDiagramAnalysEngine.TMetaClass.Instance, FAccountsManager, FAccountList, FFirstPeriod, DB);
        }

        /// <summary>
        /// Delphi-style TObject members that only delegate to TObjectHelper.
        /// </summary>
        public void Free()
        {
            Borland.Delphi.TObjectHelper.Free(this);
        }

        public TClass ClassType()
        {
            return Borland.Delphi.TObjectHelper.ClassType(this);
        }

        public static string ClassName(TMetaClass Self)
        {
            return Borland.Delphi.TObjectHelper.ClassName(Self);
        }

        public static bool ClassNameIs(TMetaClass Self, string Name)
        {
            return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }

        public static TClass ClassParent(TMetaClass Self)
        {
            return Borland.Delphi.TObjectHelper.ClassParent(Self);
        }

        public static Type ClassInfo(TMetaClass Self)
        {
            return Borland.Delphi.TObjectHelper.ClassInfo(Self);
        }

        public static bool InheritsFrom(TMetaClass Self, TClass AClass)
        {
            return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static MemberInfo MethodAddress(TMetaClass Self, string AName)
        {
            return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        public static string MethodName(TMetaClass Self, MemberInfo ACode)
        {
            return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress(string AName)
        {
            return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
