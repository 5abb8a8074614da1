/*
 * Copies an SIE model into an accounts manager. Transfer first adds or updates every account in
 * the model's chart. It then walks the financial years, or only the last one when
 * TransferOnlyLastYear is set. For each year it creates the year if needed and stores its opening
 * balances; on request it also transfers the vouchers through TransferJournalEntries and the
 * closing balances and results through SetClosing. The chart has to come first, because balances
 * and voucher rows find their accounts by id through Account, which throws when an id is missing.
 */
using System;
using AccountsManagerInterfaceUnit;
using AMUtilitiesUnit;
using Borland.Delphi;
using SieModelUnit;
using SieModelJournalEntryUnit;
using SieModelLedgerEntryUnit;

namespace SieToAccountsManagerUnit
{
	/// <summary>Puts what an SIE model holds into an accounts manager: the chart of accounts, each year's opening balances
	/// (and, when asked, its closing balances and results) and its vouchers with their rows.</summary>
	[TUnitName("SieToAccountsManagerUnit")]
	public class TSieToAccountsManager
	{
		public enum TCountry : byte
		{
			cSweden = 0,
		}

		public class TTransferOptions
		{
			public bool ShowWaitForm;
			public TCountry Country;
			public bool TransferOnlyLastYear;
			public object ExtendedTypeInfo;
			public bool TransferJournalEntries;
			/// <summary>Vouchers dated from/up to these days are transferred (0: no limit).</summary>
			public TDateTime JournalEntryDateAsFrom;
			public TDateTime JournalEntryDateUpTo;
			public bool UpdateClosingBalances;

			public void Free()
			{
				TObjectHelper.Free(this);
			}
		}

		/// <summary>
		/// Folds the model's four account kinds into two. Balance sheet and asset accounts become
		/// atBalanceSheet, income statement and cost accounts become atIncomeStatement, and any
		/// other value becomes atNone.
		/// </summary>
		static AccountsManagerInterfaceUnit.TAccountType AccountType(SieModelPart2Unit.TAccountType AType)
		{
			switch (AType)
			{
				case SieModelPart2Unit.TAccountType.atBalanceSheet:
				case SieModelPart2Unit.TAccountType.atAssetAccount:
					return AccountsManagerInterfaceUnit.TAccountType.atBalanceSheet;
				case SieModelPart2Unit.TAccountType.atIncomeStatement:
				case SieModelPart2Unit.TAccountType.atCostAccount:
					return AccountsManagerInterfaceUnit.TAccountType.atIncomeStatement;
				default:
					return AccountsManagerInterfaceUnit.TAccountType.atNone;
			}
		}

		/// <summary>
		/// Throws rather than returning null, so a balance or voucher row that names an account
		/// outside the chart stops the transfer; whatever was already written to the manager stays
		/// there.
		/// </summary>
		static IAccount Account(IAccountsManager AAccountsManager, string AAccountId)
		{
			IAccount lAccount = AAccountsManager.GetAccount(AAccountId);
			if (lAccount == null)
				throw new Exception("TSieToAccountsManager.Transfer: account " + AAccountId + " is not in the chart of accounts");
			return lAccount;
		}

		public static void Transfer(TSieModel ASieModel, IAccountsManager AAccountsManager, TTransferOptions AOptions)
		{
			for (int i = 0; i < ASieModel.AccountCollection.Count; i++)
			{
				SieModelPart2Unit.TAccount lSieAccount = ASieModel.AccountCollection[i];
				// An existing account keeps its object and gets a new name and type; a new one is
				// created, given the model's id and then filled the same way.
				IAccount lAccount = AAccountsManager.GetAccount(lSieAccount.AccountId);
				if (lAccount == null)
				{
					lAccount = AAccountsManager.NewAccount();
					lAccount.AccountId = lSieAccount.AccountId;
				}
				lAccount.SetAccountName(lSieAccount.AccountName);
				lAccount.SetAccountType(AccountType(lSieAccount.AccountType));
				AAccountsManager.AddOrModifyAccount(lAccount);
			}
			// With TransferOnlyLastYear and three years, lFirst is 2, so only index 2 is
			// transferred. With no years it is -1; Math.Max raises it to 0 and the loop does not
			// run.
			int lFirst = AOptions.TransferOnlyLastYear ? ASieModel.FinancialYearCollection.Count - 1 : 0;
			for (int y = Math.Max(lFirst, 0); y < ASieModel.FinancialYearCollection.Count; y++)
			{
				SieModelPart2Unit.TFinancialYear lYear = ASieModel.FinancialYearCollection[y];
				// Adds the year only when the manager has none with these dates, then finds its
				// unique id by the same dates, so a new year and an existing one are handled
				// alike.
				TAMUtilities.AddFinancialYearIfNotExists(lYear.BeginningDate, lYear.EndDate, AAccountsManager);
				int lYearId = TAMUtilities.GetFinancialYearUniqueIdByDates(lYear.BeginningDate, lYear.EndDate, AAccountsManager);
				for (int i = 0; i < lYear.OpeningBalanceCollection.Count; i++)
				{
					SieModelPart2Unit.TOpeningBalance lOpening = lYear.OpeningBalanceCollection[i];
					IBalance lBalance = AAccountsManager.GetFinancialYearBalance(Account(AAccountsManager, lOpening.AccountId).UniqueId, lYearId);
					lBalance.SetOpening(lOpening.Amount);
					AAccountsManager.AddOrModifyBalance(lBalance);
				}
				// Vouchers are transferred after the opening balances and before any closing
				// amounts are set.
				if (AOptions.TransferJournalEntries)
					TransferJournalEntries(lYear, AAccountsManager, AOptions);
				if (AOptions.UpdateClosingBalances)
				{
					// Closing balances and results both go through SetClosing, so a result lands
					// in the closing amount of its account's year balance; if one account is in
					// both collections, the result is written last and wins.
					for (int i = 0; i < lYear.ClosingBalanceCollection.Count; i++)
						SetClosing(AAccountsManager, lYearId, lYear.ClosingBalanceCollection[i].AccountId, lYear.ClosingBalanceCollection[i].Amount);
					for (int i = 0; i < lYear.ResultAccountCollection.Count; i++)
						SetClosing(AAccountsManager, lYearId, lYear.ResultAccountCollection[i].AccountId, lYear.ResultAccountCollection[i].Amount);
				}
			}
		}

		/// <summary>
		/// Fetches the account's balance for the year, sets only its closing amount and stores it
		/// back, the same get-set-store steps as for opening balances.
		/// </summary>
		static void SetClosing(IAccountsManager AAccountsManager, int AYearId, string AAccountId, Currency AAmount)
		{
			IBalance lBalance = AAccountsManager.GetFinancialYearBalance(Account(AAccountsManager, AAccountId).UniqueId, AYearId);
			lBalance.SetClosing(AAmount);
			AAccountsManager.AddOrModifyBalance(lBalance);
		}

		static void TransferJournalEntries(SieModelPart2Unit.TFinancialYear AYear, IAccountsManager AAccountsManager, TTransferOptions AOptions)
		{
			for (int j = 0; j < AYear.JournalCollection.Count; j++)
			{
				SieModelPart2Unit.TJournal lSieJournal = AYear.JournalCollection[j];
				// The manager's journal list is fetched for each model journal. When ids repeat,
				// the loop keeps the last match, and a journal that is not found is created under
				// the model's id.
				IJournalList lJournals = AAccountsManager.GetJournalList(AAccountsManager.NewJournalQuery());
				IJournal lJournal = null;
				for (int k = 0; k < lJournals.GetCount(); k++)
					if (lJournals.GetJournal(k).GetJournalId() == lSieJournal.JournalId)
						lJournal = lJournals.GetJournal(k);
				if (lJournal == null)
				{
					lJournal = AAccountsManager.NewJournal(lSieJournal.JournalId);
					AAccountsManager.AddOrModifyJournal(lJournal);
				}
				for (int e = 0; e < lSieJournal.JournalEntryCollection.Count; e++)
				{
					TJournalEntry lSieEntry = lSieJournal.JournalEntryCollection[e];
					// A bound of 0 means no limit, and both bounds are inclusive. For example,
					// with From 0 and UpTo set to a day D, only vouchers dated after D are
					// skipped.
					if ((double)AOptions.JournalEntryDateAsFrom != 0 && lSieEntry.JournalEntryDate < AOptions.JournalEntryDateAsFrom)
						continue;
					if ((double)AOptions.JournalEntryDateUpTo != 0 && lSieEntry.JournalEntryDate > AOptions.JournalEntryDateUpTo)
						continue;
					// The voucher is stored before its rows are made, because NewLedgerEntry is
					// given the voucher itself.
					IJournalEntry lEntry = AAccountsManager.NewJournalEntry();
					lEntry.SetJournalUniqueId(lJournal.GetUniqueId());
					lEntry.SetJournalEntryId(lSieEntry.JournalEntryId);
					lEntry.SetJournalEntryText(lSieEntry.JournalEntryText);
					lEntry.SetJournalEntryDate(lSieEntry.JournalEntryDate);
					AAccountsManager.AddOrModifyJournalEntry(lEntry);
					for (int l = 0; l < lSieEntry.LedgerEntryCollection.Count; l++)
					{
						TLedgerEntry lSieLedgerEntry = lSieEntry.LedgerEntryCollection[l];
						ILedgerEntry lLedgerEntry = AAccountsManager.NewLedgerEntry(lEntry);
						lLedgerEntry.SetAccountUniqueId(Account(AAccountsManager, lSieLedgerEntry.AccountId).UniqueId);
						lLedgerEntry.SetOrderNumberWithinJournalEntry(lSieLedgerEntry.OrderNumberWithinJournalEntry);
						lLedgerEntry.SetLedgerEntryText(lSieLedgerEntry.Text);
						// A row with no date (0) takes its voucher's date.
						lLedgerEntry.SetLedgerEntryDate((double)lSieLedgerEntry.Date != 0 ? lSieLedgerEntry.Date : lSieEntry.JournalEntryDate);
						lLedgerEntry.SetAmount(lSieLedgerEntry.Amount);
						AAccountsManager.AddOrModifyLedgerEntry(lLedgerEntry);
					}
				}
			}
		}
	}
}

namespace SieToAccountsManagerUnit.Units
{
	[TUnitName("SieToAccountsManagerUnit")]
	public sealed class SieToAccountsManagerUnit
	{
	}
}
