/*
 * Captures the arguments of two accounts-manager queries so each query can run later through a
 * method that receives the database. TGetJournalEntryCountAndLedgerEntryCountHelper stores
 * journal-entry date, journal-id and original-id bounds plus a list of ids, and its query method
 * writes the two counts back into its own fields. TGetBalanceOpeningClosingHelper stores a
 * manager, two financial-year ids and an account id, and its query method fills in the account
 * name and the opening and closing balances. In both classes a caller builds the helper, runs the
 * query method, then reads the result fields. Their other members forward to TObjectHelper.
 */
using System;
using System.Reflection;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using AccountsDbUnit;
using AMAccountUnit;
using AMJournalEntryUnit;
using AMLedgerEntryUnit;

namespace AccountsManagerUnit
{
	partial class TGetJournalEntryCountAndLedgerEntryCountHelper
	{
		public Borland.Delphi.TDateTime JournalEntryDateAsFrom;
		public Borland.Delphi.TDateTime JournalEntryDateUpTo;
		public string JournalIdAsFrom;
		public string JournalIdUpTo;
		public bool JournalIdAsFromIsSet;
		public bool JournalIdUpToIsSet;
		public string JournalEntryOriginalIdAsFrom;
		public string JournalEntryOriginalIdUpTo;
		/// <summary>
		/// This is a separate copy made in the constructor, and it is never null once construction
		/// finishes.
		/// </summary>
		public int[] ArrayOfJournalEntryOriginUniqueId;
		/// <summary>
		/// These hold the constructor's input values until GetJournalEntryCountAndLedgerEntryCount
		/// overwrites both with the counts it obtains.
		/// </summary>
		public int JournalEntryCount; public int LedgerEntryCount;

		/// <summary>
		/// The two counts arrive by ref but are only read here. Nothing writes back to the caller's
		/// variables, so the results must be read from the fields after the query method runs.
		/// </summary>
		public TGetJournalEntryCountAndLedgerEntryCountHelper([Borland.Delphi.TDate] Borland.Delphi.TDateTime aJournalEntryDateAsFrom, [Borland.Delphi.TDate] Borland.Delphi.TDateTime aJournalEntryDateUpTo, [In] string aJournalIdAsFrom, [In] string aJournalIdUpTo, bool aJournalIdAsFromIsSet, bool aJournalIdUpToIsSet, [In] string aJournalEntryOriginalIdAsFrom, [In] string aJournalEntryOriginalIdUpTo, int[] aArrayOfJournalEntryOriginUniqueId, [In, Out] ref int aJournalEntryCount, [In, Out] ref int ALedgerEntryCount)
		{
			JournalEntryDateAsFrom = aJournalEntryDateAsFrom;
			JournalEntryDateUpTo = aJournalEntryDateUpTo;
			JournalIdAsFrom = aJournalIdAsFrom;
			JournalIdUpTo = aJournalIdUpTo;
			JournalIdAsFromIsSet = aJournalIdAsFromIsSet;
			JournalIdUpToIsSet = aJournalIdUpToIsSet;
			JournalEntryOriginalIdAsFrom = aJournalEntryOriginalIdAsFrom;
			JournalEntryOriginalIdUpTo = aJournalEntryOriginalIdUpTo;
			// A null array and an empty array both become a zero-length array. For example, {3, 7}
			// gives a new {3, 7}, so later edits to the caller's array do not reach the query.
			ArrayOfJournalEntryOriginUniqueId = new int[aArrayOfJournalEntryOriginUniqueId != null ? aArrayOfJournalEntryOriginUniqueId.Length : 0];
			for (int I = 0; I < ArrayOfJournalEntryOriginUniqueId.Length; I++)
				ArrayOfJournalEntryOriginUniqueId[I] = aArrayOfJournalEntryOriginUniqueId[I];
			JournalEntryCount = aJournalEntryCount;
			LedgerEntryCount = ALedgerEntryCount;
		}

		public object GetJournalEntryCountAndLedgerEntryCount(AccountsDbUnit.TAccountsDatabase DB, object Data)
		{
			// Result is never reassigned, so this method returns null. The counts are delivered
			// through the fields that are passed as out arguments on the next line.
			object Result = null;
			AMJournalEntryUnit.TJournalEntry.GetJournalEntryCountAndLedgerEntryCount(JournalEntryDateAsFrom, JournalEntryDateUpTo, JournalIdAsFrom, JournalIdUpTo, JournalIdAsFromIsSet, JournalIdUpToIsSet, JournalEntryOriginalIdAsFrom, JournalEntryOriginalIdUpTo, ArrayOfJournalEntryOriginUniqueId, DB, out JournalEntryCount, out LedgerEntryCount);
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

		/// <summary>
		/// The message is passed by reference, so TObjectHelper.Dispatch can replace the caller's
		/// object.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}

	partial class TGetBalanceOpeningClosingHelper
	{
		public int ThisFinancialYearUniqueId;
		public int PrevFinancialYearUniqueId;
		public string AccountId;
		public string AccountName;
		public Borland.Delphi.Currency Opening; public Borland.Delphi.Currency Closing;

		/// <summary>
		/// AccountName, Opening and Closing are only starting values; the query method replaces all
		/// three.
		/// </summary>
		public TGetBalanceOpeningClosingHelper(TAccountsManager aAccountsManager, int aThisFinancialYearUniqueId, int aPrevFinancialYearUniqueId, string aAccountId, string aAccountName, Borland.Delphi.Currency aOpening, Borland.Delphi.Currency aClosing)
		{
			AccountsManager = aAccountsManager;
			ThisFinancialYearUniqueId = aThisFinancialYearUniqueId;
			PrevFinancialYearUniqueId = aPrevFinancialYearUniqueId;
			AccountId = aAccountId;
			AccountName = aAccountName;
			Opening = aOpening;
			Closing = aClosing;
		}

		public object GetBalanceOpeningClosing(AccountsDbUnit.TAccountsDatabase DB, object Data)
		{
			// AccountsManager must be set, or this line throws a NullReferenceException. The
			// manager's return value is boxed and returned, while the out arguments overwrite
			// AccountName, Opening and Closing.
			object Result = (object)AccountsManager.GetBalanceOpeningClosing_(ThisFinancialYearUniqueId, PrevFinancialYearUniqueId, AccountId, out AccountName, out Opening, out Closing);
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

		/// <summary>
		/// As in the journal-count helper, the message is passed by reference, so
		/// TObjectHelper.Dispatch can replace it.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}

} // namespace AccountsManagerUnit
