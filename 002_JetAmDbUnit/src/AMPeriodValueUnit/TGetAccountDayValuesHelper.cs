/*
 * Packages a query text, an account value and a date range so that a later call that supplies only
 * a database can compute per-day account values. The constructor captures the four inputs.
 * GetAccountDayValues then hands them, together with the database it receives, to
 * TCalcPeriodValues._GetAccountDayValues_. The remaining members forward to TObjectHelper, passing
 * either this instance or the given metaclass.
 */
using System;
using System.Reflection;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using AccountsDbUnit;

namespace AMPeriodValueUnit
{
	partial class TGetAccountDayValuesHelper
	{
		public string Sql;
		public object Account;
		public Borland.Delphi.TDateTime StartDate;
		public Borland.Delphi.TDateTime EndDate;

		/// <summary>
		/// Stores the arguments as given, with no checks, so a null aSql or aAccount reaches the
		/// calculation unchanged.
		/// </summary>
		public TGetAccountDayValuesHelper(string aSql, [Borland.Vcl.Variant] object aAccount, [In] Borland.Delphi.TDateTime aStartDate, [In] Borland.Delphi.TDateTime aEndDate)
		{
			Sql = aSql;
			Account = aAccount;
			StartDate = aStartDate;
			EndDate = aEndDate;
		}

		/// <summary>
		/// Returns the result of TCalcPeriodValues._GetAccountDayValues_ without conversion. The
		/// fields set at construction are reused on each call, so repeated calls with different
		/// databases query the same account and range.
		/// </summary>
		public object GetAccountDayValues(AccountsDbUnit.TAccountsDatabase D, object Data)
		{
			object Result = TCalcPeriodValues._GetAccountDayValues_(D, Sql, Account, StartDate, EndDate);
			return Result;
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		public Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		[TMethod(0x4)]
		public static string ClassName(MetaClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethod(0x4)]
		public static bool ClassNameIs(MetaClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(0x4)]
		public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(MetaClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(0x4)]
		public static System.Type ClassInfo(MetaClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(0x4)]
		public static bool InheritsFrom(MetaClass Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(0x4)]
		public static MemberInfo MethodAddress(MetaClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(0x4)]
		public static string MethodName(MetaClass Self, MemberInfo ACode)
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
	}

} // namespace AMPeriodValueUnit
