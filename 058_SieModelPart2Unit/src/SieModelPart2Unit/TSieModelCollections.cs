using System.ComponentModel;
using Borland.Vcl.Units;
using SieModelSortedListUnit;

namespace SieModelPart2Unit
{
	// The collections of the model's first part. Items that carry a model-wide UniqueId2 are kept in
	// UniqueId2 order (the order they were read in), so the Exist...ByUniqueId probes find them by
	// Search; accounts and result accounts are kept by account id, financial years by date.

	public partial class TJournalCollection
	{
		public TJournalCollection(Component AOwner) : base(AOwner) { }

		public new TJournal this[int Index] { get { return (TJournal)base.get_Items(Index); } }

		public new TJournal get_Items(int Index) { return this[Index]; }

		public override int Compare(object Item1, object Item2)
		{
			return CompareUniqueId2(((TJournal)Item1).UniqueId2, ((TJournal)Item2).UniqueId2);
		}

		/// <summary>The journal (SIE series) with this id, or null.</summary>
		public TJournal FindJournalById(string AJournalId)
		{
			for (int I = 0; I < Count; I++)
				if (this[I].JournalId == AJournalId)
					return this[I];
			return null;
		}
	}

	public partial class TOpeningBalanceCollection
	{
		public TOpeningBalanceCollection(Component AOwner) : base(AOwner) { }

		public new TOpeningBalance this[int Index] { get { return (TOpeningBalance)base.get_Items(Index); } }

		public new TOpeningBalance get_Items(int Index) { return this[Index]; }

		public override int Compare(object Item1, object Item2)
		{
			return CompareUniqueId2(((TOpeningBalance)Item1).UniqueId2, ((TOpeningBalance)Item2).UniqueId2);
		}

		/// <summary>The opening balance of this account, or null.</summary>
		public TOpeningBalance FindOpeningBalance(string AAccountId)
		{
			for (int I = 0; I < Count; I++)
				if (this[I].AccountId == AAccountId)
					return this[I];
			return null;
		}
	}

	public partial class TClosingBalanceCollection
	{
		public TClosingBalanceCollection(Component AOwner) : base(AOwner) { }

		public new TClosingBalance this[int Index] { get { return (TClosingBalance)base.get_Items(Index); } }

		public new TClosingBalance get_Items(int Index) { return this[Index]; }

		public override int Compare(object Item1, object Item2)
		{
			return CompareUniqueId2(((TClosingBalance)Item1).UniqueId2, ((TClosingBalance)Item2).UniqueId2);
		}

		/// <summary>The closing balance of this account, or null.</summary>
		public TClosingBalance FindClosingBalance(string AAccountId)
		{
			for (int I = 0; I < Count; I++)
				if (this[I].AccountId == AAccountId)
					return this[I];
			return null;
		}
	}

	[Borland.Delphi.TUnitName("SieModelPart2Unit")]
	public class TBalanceCollection : TSieModelSortedList
	{
		public TBalanceCollection(Component AOwner) : base(AOwner) { }

		public new TBalance this[int Index] { get { return (TBalance)get_Items(Index); } }

		public override int Compare(object Item1, object Item2)
		{
			return CompareUniqueId2(((TBalance)Item1).UniqueId2, ((TBalance)Item2).UniqueId2);
		}
	}

	[Borland.Delphi.TUnitName("SieModelPart2Unit")]
	public class TObjectOpeningBalanceCollection : TSieModelSortedList
	{
		public TObjectOpeningBalanceCollection(Component AOwner) : base(AOwner) { }

		public new TObjectOpeningBalance this[int Index] { get { return (TObjectOpeningBalance)get_Items(Index); } }

		public override int Compare(object Item1, object Item2)
		{
			return CompareUniqueId2(((TObjectOpeningBalance)Item1).UniqueId2, ((TObjectOpeningBalance)Item2).UniqueId2);
		}
	}

	[Borland.Delphi.TUnitName("SieModelPart2Unit")]
	public class TObjectClosingBalanceCollection : TSieModelSortedList
	{
		public TObjectClosingBalanceCollection(Component AOwner) : base(AOwner) { }

		public new TObjectClosingBalance this[int Index] { get { return (TObjectClosingBalance)get_Items(Index); } }

		public override int Compare(object Item1, object Item2)
		{
			return CompareUniqueId2(((TObjectClosingBalance)Item1).UniqueId2, ((TObjectClosingBalance)Item2).UniqueId2);
		}
	}

	[Borland.Delphi.TUnitName("SieModelPart2Unit")]
	public class TResultAccountCollection : TSieModelSortedList
	{
		public TResultAccountCollection(Component AOwner) : base(AOwner) { }

		public new TResultAccount this[int Index] { get { return (TResultAccount)get_Items(Index); } }

		public override int Compare(object Item1, object Item2)
		{
			return SysUtils.CompareStr(((TResultAccount)Item1).AccountId, ((TResultAccount)Item2).AccountId);
		}
	}

	public partial class TSieObjectCollection
	{
		public TSieObjectCollection(Component AOwner) : base(AOwner) { }

		/// <summary>Objects are kept by dimension (object type) and object id, the key of CreateForSearch.</summary>
		public override int Compare(object Item1, object Item2)
		{
			TSieObject A = (TSieObject)Item1;
			TSieObject B = (TSieObject)Item2;
			int Result = SysUtils.CompareStr(A.ObjectTypeId, B.ObjectTypeId);
			if (Result == 0)
				Result = SysUtils.CompareStr(A.ObjectId, B.ObjectId);
			return Result;
		}

		public new TSieObject this[int Index] { get { return (TSieObject)get_Items(Index); } }

		/// <summary>The object of this dimension and id, or null.</summary>
		public TSieObject FindSieObject(string AObjectTypeId, string AObjectId)
		{
			TSieObject Probe = new TSieObject(AObjectId, AObjectTypeId);
			int Index = 0;
			if (Search(Probe, ref Index))
				return this[Index];
			return null;
		}
	}

	/// <summary>The dimensions (object types), by id.</summary>
	[Borland.Delphi.TUnitName("SieModelPart2Unit")]
	public class TSieObjectTypeCollection : TSieModelSortedList
	{
		public TSieObjectTypeCollection(Component AOwner) : base(AOwner) { }

		public new TSieObjectType this[int Index] { get { return (TSieObjectType)get_Items(Index); } }

		public override int Compare(object Item1, object Item2)
		{
			return SysUtils.CompareStr(((TSieObjectType)Item1).ObjectTypeId, ((TSieObjectType)Item2).ObjectTypeId);
		}

		/// <summary>The dimension with this id, or null.</summary>
		public TSieObjectType FindSieObjectType(string AObjectTypeId)
		{
			TSieObjectType Probe = new TSieObjectType();
			Probe.ObjectTypeId = AObjectTypeId;
			int Index = 0;
			if (Search(Probe, ref Index))
				return this[Index];
			return null;
		}
	}

	[Borland.Delphi.TUnitName("SieModelPart2Unit")]
	public class TAccountCollection : TSieModelSortedList
	{
		public TAccountCollection(Component AOwner) : base(AOwner) { }

		public new TAccount this[int Index] { get { return (TAccount)base.get_Items(Index); } }

		public new TAccount get_Items(int Index) { return this[Index]; }

		public override int Compare(object Item1, object Item2)
		{
			return SysUtils.CompareStr(((TAccount)Item1).AccountId, ((TAccount)Item2).AccountId);
		}

		/// <summary>The account with this id, or null.</summary>
		public TAccount FindAccountById(string AAccountId)
		{
			TAccount Probe = new TAccount();
			Probe.AccountId = AAccountId;
			int Index = 0;
			if (Search(Probe, ref Index))
				return this[Index];
			return null;
		}
	}

	/// <summary>The financial years, earliest first.</summary>
	[Borland.Delphi.TUnitName("SieModelPart2Unit")]
	public class TFinancialYearCollection : TSieModelSortedList
	{
		public TFinancialYearCollection(Component AOwner) : base(AOwner) { }

		public new TFinancialYear this[int Index] { get { return (TFinancialYear)base.get_Items(Index); } }

		public new TFinancialYear get_Items(int Index) { return this[Index]; }

		public override int Compare(object Item1, object Item2)
		{
			return ((TFinancialYear)Item1).BeginningDate.CompareTo(((TFinancialYear)Item2).BeginningDate);
		}

		/// <summary>The year of this SIE year number (#RAR: 0 the current year, -1 the one before ...), or null.</summary>
		public TFinancialYear FindFinancialYearByYearAlias(int AYearAlias)
		{
			for (int I = 0; I < Count; I++)
				if (this[I].YearAlias == AYearAlias)
					return this[I];
			return null;
		}

		/// <summary>The year with this UniqueId2; null when there is none, unless AMustExist.</summary>
		public TFinancialYear FindFinancialYearByUniqueId(int AUniqueId2, bool AMustExist)
		{
			for (int I = 0; I < Count; I++)
				if (this[I].UniqueId2 == AUniqueId2)
					return this[I];
			if (AMustExist)
				throw new System.Exception("TFinancialYearCollection.FindFinancialYearByUniqueId: no financial year " + AUniqueId2.ToString());
			return null;
		}

		/// <summary>The year whose dates hold ADate, or null.</summary>
		public TFinancialYear FindFinancialYearByDate(Borland.Delphi.TDateTime ADate)
		{
			for (int I = 0; I < Count; I++)
				if (this[I].BeginningDate.Value <= ADate.Value && ADate.Value <= this[I].EndDate.Value)
					return this[I];
			return null;
		}

		public TFinancialYear GetLastFinancialYear()
		{
			return Count > 0 ? this[Count - 1] : null;
		}

		/// <summary>The year before AFinancialYear, or null for the first.</summary>
		public TFinancialYear GetPreviousFinancialYear(TFinancialYear AFinancialYear)
		{
			int Index = IndexOf(AFinancialYear);
			return Index > 0 ? this[Index - 1] : null;
		}
	}

	/// <summary>One #RES line: an account's result for a year.</summary>
	[Borland.Delphi.TUnitName("SieModelPart2Unit")]
	public class TResultAccount
	{
		public string AccountId;
		public Borland.Delphi.Currency Amount;
		public Borland.Delphi.Currency Quantity;
	}

	/// <summary>Whether the financial year is closed in the ledger it came from; a read year is open.</summary>
	[Borland.Delphi.TUnitName("SieModelPart2Unit")]
	public enum TFinancialYearClosed : byte
	{
		fysOpen = 0,
	}

	/// <summary>The account type of #KTYP: T (asset), S (liability), I (income), K (cost); atNone when the file gives none.</summary>
	[Borland.Delphi.TUnitName("SieModelPart2Unit")]
	public enum TAccountType : byte
	{
		atNone = 0,
		atBalanceSheet = 1,
		atAssetAccount = 2,
		atIncomeStatement = 3,
		atCostAccount = 4,
	}

	partial class TSieFileInfo
	{
		internal string FSoftwareProduct;
		internal string FSoftwareVersion;
		internal string FCreatedBy;
		internal Borland.Delphi.TDateTime FCreatedDate;
		internal string FComment;
	}

	partial class TSieCompany
	{
		internal string FId;
		internal string FName;
		internal string FOrganizationalNumber;
		internal string FInvalidOrganizationalNumber;
		internal string FAcquisitionNumber;
		internal string FActivityNumber;
		internal string FContact;
		internal string FAddressLine1;
		internal string FPostAddress;
		internal string FPostCode;
		internal string FCity;
		internal string FTelephone;
		internal int FBranchCode;
		internal string FCompanyType;
	}
}

namespace SieModelJournalEntryUnit
{
	public partial class TJournalEntryCollection
	{
		public TJournalEntryCollection(Component AOwner) : base(AOwner) { }

		public new TJournalEntry this[int Index] { get { return (TJournalEntry)base.get_Items(Index); } }

		public new TJournalEntry get_Items(int Index) { return this[Index]; }

		public override int Compare(object Item1, object Item2)
		{
			return CompareUniqueId2(((TJournalEntry)Item1).UniqueId2, ((TJournalEntry)Item2).UniqueId2);
		}
	}

	/// <summary>How a journal entry's VAT is carried over; the file gives no value, so it stays at its default.</summary>
	[Borland.Delphi.TUnitName("SieModelJournalEntryUnit")]
	public enum TVATTransference : byte
	{
	}
}

namespace SieModelJournalEntryUnit.Units
{
	[Borland.Delphi.TUnitName("SieModelJournalEntryUnit")]
	public sealed class SieModelJournalEntryUnit
	{
	}
}

namespace SieModelLedgerEntryUnit
{
	public partial class TLedgerEntryCollection
	{
		public TLedgerEntryCollection(Component AOwner) : base(AOwner) { }

		public new TLedgerEntry this[int Index] { get { return (TLedgerEntry)base.get_Items(Index); } }

		public new TLedgerEntry get_Items(int Index) { return this[Index]; }

		public override int Compare(object Item1, object Item2)
		{
			return CompareUniqueId2(((TLedgerEntry)Item1).UniqueId2, ((TLedgerEntry)Item2).UniqueId2);
		}
	}

	/// <summary>A ledger entry of the voucher as booked (#TRANS) or added afterwards (#RTRANS).</summary>
	[Borland.Delphi.TUnitName("SieModelLedgerEntryUnit")]
	public enum TLedgerEntryStatus : byte
	{
		lesNormal = 0,
		lesAdded = 1,
	}
}

namespace SieModelLedgerEntryUnit.Units
{
	[Borland.Delphi.TUnitName("SieModelLedgerEntryUnit")]
	public sealed class SieModelLedgerEntryUnit
	{
	}
}
