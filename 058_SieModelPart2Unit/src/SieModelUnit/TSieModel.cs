using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using SieModelPart2Unit;

namespace SieModelUnit
{
	/// <summary>
	/// The contents of one SIE file: the file's and the company's data, the chart of accounts and
	/// the financial years (each with its balances and journals). It hands out the model-wide
	/// UniqueId2 of every item kind, counting from 0 (the first year read, SIE year 0, has 0).
	/// </summary>
	[TUnitName("SieModelUnit")]
	public partial class TSieModel : Component
	{
		internal string FSourceFileName;
		internal SieWriterTypesUnit.TSieType FSieType;
		internal TSieFileInfo FFileInfo;
		internal TSieCompany FCompany;
		internal TAccountCollection FAccountCollection;
		internal TFinancialYearCollection FFinancialYearCollection;
		internal TSieObjectTypeCollection FSieObjectTypeCollection;
		internal TSieObjectCollection FSieObjectCollection;
		internal TObjectList FLedgerEntryObjectAssociationList;
		internal TObjectList FBalanceObjectAssociationList;
		internal TObjectList FObjectOpeningBalanceObjectAssociationList;
		internal TObjectList FObjectClosingBalanceObjectAssociationList;
		internal int FLastSieObjectUniqueId2;
		internal int FLastFinancialYearUniqueId2;
		internal int FLastJournalUniqueId2;
		internal int FLastJournalEntryUniqueId2;
		internal int FLastLedgerEntryUniqueId2;
		internal int FLastOpeningBalanceUniqueId2;
		internal int FLastClosingBalanceUniqueId2;
		internal int FLastBalanceUniqueId2;
		internal int FLastObjectOpeningBalanceUniqueId2;
		internal int FLastObjectClosingBalanceUniqueId2;

		public TSieModel(Component AOwner) : base()
		{
			FFileInfo = new TSieFileInfo();
			FCompany = new TSieCompany();
			FAccountCollection = new TAccountCollection(null);
			FFinancialYearCollection = new TFinancialYearCollection(null);
			FSieObjectTypeCollection = new TSieObjectTypeCollection(null);
			FSieObjectCollection = new TSieObjectCollection(null);
			FLedgerEntryObjectAssociationList = new TObjectList();
			FBalanceObjectAssociationList = new TObjectList();
			FObjectOpeningBalanceObjectAssociationList = new TObjectList();
			FObjectClosingBalanceObjectAssociationList = new TObjectList();
		}

		protected override void Dispose(bool Disposing)
		{
			if (Disposing)
			{
				FFinancialYearCollection.Free();
				FAccountCollection.Free();
				FSieObjectTypeCollection.Free();
				FSieObjectCollection.Free();
				FLedgerEntryObjectAssociationList.Free();
				FBalanceObjectAssociationList.Free();
				FObjectOpeningBalanceObjectAssociationList.Free();
				FObjectClosingBalanceObjectAssociationList.Free();
			}
			base.Dispose(Disposing);
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		public int GetNewFinancialYearUniqueId2() { return FLastFinancialYearUniqueId2++; }
		public int GetNewJournalUniqueId2() { return FLastJournalUniqueId2++; }
		public int GetNewJournalEntryUniqueId2() { return FLastJournalEntryUniqueId2++; }
		public int GetNewLedgerEntryUniqueId2() { return FLastLedgerEntryUniqueId2++; }
		public int GetNewOpeningBalanceUniqueId2() { return FLastOpeningBalanceUniqueId2++; }
		public int GetNewClosingBalanceUniqueId2() { return FLastClosingBalanceUniqueId2++; }
		public int GetNewBalanceUniqueId2() { return FLastBalanceUniqueId2++; }
		public int GetNewObjectOpeningBalanceUniqueId2() { return FLastObjectOpeningBalanceUniqueId2++; }
		public int GetNewObjectClosingBalanceUniqueId2() { return FLastObjectClosingBalanceUniqueId2++; }
		public int GetNewSieObjectUniqueId2() { return FLastSieObjectUniqueId2++; }

		/// <summary>Adds the financial year of SIE year number AYearAlias (#RAR) with its dates.</summary>
		public TFinancialYear AddFinancialYear(int AYearAlias, TDateTime ABeginningDate, TDateTime AEndDate)
		{
			TFinancialYear Result = new TFinancialYear(this, GetNewFinancialYearUniqueId2(), TFinancialYear.cu.my);
			Result.YearAlias = AYearAlias;
			Result.BeginningDate = ABeginningDate;
			Result.EndDate = AEndDate;
			FFinancialYearCollection.Add(Result);
			return Result;
		}

		/// <summary>The account with this id; a new one (named AAccountName) when the chart has none.</summary>
		public TAccount AddAccountIfNotExists(string AAccountId, string AAccountName)
		{
			TAccount Result = FAccountCollection.FindAccountById(AAccountId);
			if (Result == null)
			{
				Result = new TAccount();
				Result.AccountId = AAccountId;
				Result.AccountName = AAccountName;
				FAccountCollection.Add(Result);
			}
			return Result;
		}

		/// <summary>The object (#OBJEKT) of this dimension and id; a new one (named AObjectName) when there is none.</summary>
		public TSieObject AddSieObjectIfNotExists(string AObjectTypeId, string AObjectId, string AObjectName)
		{
			TSieObject Result = FSieObjectCollection.FindSieObject(AObjectTypeId, AObjectId);
			if (Result == null)
			{
				Result = new TSieObject(GetNewSieObjectUniqueId2());
				Result.ObjectTypeId = AObjectTypeId;
				Result.ObjectId = AObjectId;
				Result.ObjectName = AObjectName;
				FSieObjectCollection.Add(Result);
			}
			return Result;
		}

		/// <summary>The file the model was read from.</summary>
		public string SourceFileName
		{
			get { return FSourceFileName; }
			set { FSourceFileName = value; }
		}

		/// <summary>The file's type (#SIETYP).</summary>
		public SieWriterTypesUnit.TSieType SieType
		{
			get { return FSieType; }
			set { FSieType = value; }
		}

		public TSieFileInfo FileInfo { get { return FFileInfo; } }

		public TSieCompany Company { get { return FCompany; } }

		public TAccountCollection AccountCollection { get { return FAccountCollection; } }

		public TFinancialYearCollection FinancialYearCollection { get { return FFinancialYearCollection; } }

		/// <summary>The dimensions (#DIM, #UNDERDIM).</summary>
		public TSieObjectTypeCollection SieObjectTypeCollection { get { return FSieObjectTypeCollection; } }

		/// <summary>The objects (#OBJEKT) of the dimensions.</summary>
		public TSieObjectCollection SieObjectCollection { get { return FSieObjectCollection; } }

		/// <summary>The objects of ledger entries (TLedgerEntryObjectAssociation).</summary>
		public TObjectList LedgerEntryObjectAssociationList { get { return FLedgerEntryObjectAssociationList; } }

		/// <summary>The objects of period balances (TBalanceObjectAssociation).</summary>
		public TObjectList BalanceObjectAssociationList { get { return FBalanceObjectAssociationList; } }

		/// <summary>The objects of object opening balances (TObjectOpeningBalanceObjectAssociation).</summary>
		public TObjectList ObjectOpeningBalanceObjectAssociationList { get { return FObjectOpeningBalanceObjectAssociationList; } }

		/// <summary>The objects of object closing balances (TObjectClosingBalanceObjectAssociation).</summary>
		public TObjectList ObjectClosingBalanceObjectAssociationList { get { return FObjectClosingBalanceObjectAssociationList; } }
	}
}

namespace SieModelUnit.Units
{
	[TUnitName("SieModelUnit")]
	public sealed class SieModelUnit
	{
	}
}
