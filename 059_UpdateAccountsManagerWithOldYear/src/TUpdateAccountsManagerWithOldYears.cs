/*
 * Rebuilds the current financial year inside an older accounts database and then makes that
 * database the live one. Execute runs the steps in a fixed order while holding the accounts
 * manager's critical section. First it removes years at or after the current year start from the
 * old database. It then exports the current year from the live database to a temporary SIE4 file
 * and captures unknown-ledger amounts and journal-entry origins from the live data. Next it
 * imports the file into the old database, reapplies the captured values there and switches the
 * live manager to the old database file.
 */
using System;
using System.Collections.Generic;
using AccountsManagerInterfaceUnit;
using SortedObjectListUnit;
using SieModelUnit;
using SieReaderUnit;
using SieReaderMessagesUnit;
using SieWriterUnit;
using SieToAccountsManagerUnit;
using AMUtilitiesUnit;
using CyveviaAnalyticsUnit;
using CyveviaSystemUtils;
using TDateTime = Borland.Delphi.TDateTime;
using Currency = Borland.Delphi.Currency;
using SysUtils = Borland.Vcl.Units.SysUtils;

namespace UpdateAccountsManagerWithOldYearsUnit
{
	/// <summary>
	/// Each instance holds the two managers, the temporary file and the captured data for a single
	/// run, so Execute creates one per call and disposes it afterwards.
	/// </summary>
	public class TUpdateAccountsManagerWithOldYears : IDisposable
	{
		/// <summary>
		/// The live manager: it is the export source, the capture source and, at the end, the
		/// manager whose database is switched.
		/// </summary>
		internal IAccountsManager FAccountsManager;
		/// <summary>
		/// Manager opened on the old database file with the live manager's settings; it receives
		/// the import and the restored data.
		/// </summary>
		internal IAccountsManager FLastYearAccountsManager;
		internal string FOldDbFilename;
		/// <summary>
		/// Temporary file path that ExportSie writes and ImportSIE reads; Dispose deletes it.
		/// </summary>
		internal string FSieFilename;
		internal TDateTime FCurrentFinancialYearStart;
		internal TDateTime FCurrentFinancialYearEnd;
		/// <summary>
		/// Unknown-ledger amounts captured per account and period from the live year; filled by
		/// SaveUnknownLedgerData and read by RestoreUnknownLedgerData.
		/// </summary>
		internal TSortedObjectList FUnknownLedgers;
		/// <summary>
		/// Origin data for journal entries of the live year, filled by SaveJournalEntryOriginData
		/// and read by RestoreJournalEntryOriginData.
		/// </summary>
		internal TSortedObjectList FJournalEntryOrigins;
		/// <summary>
		/// Last step entered; every step method sets it first, so after an exception it names the
		/// step that failed, and Execute reports it.
		/// </summary>
		internal TUpdateBalances FUpdateStep;
		private bool FDisposed;

		public TUpdateAccountsManagerWithOldYears(IAccountsManager aAccountsManager, string aOldDbFilename,
			TDateTime aCurrentFinancialYearStart, TDateTime aCurrentFinancialYearEnd)
		{
			FAccountsManager = aAccountsManager;
			FOldDbFilename = aOldDbFilename;
			FSieFilename = TFileUtils.GetTempFileName();
			FCurrentFinancialYearStart = aCurrentFinancialYearStart;
			FCurrentFinancialYearEnd = aCurrentFinancialYearEnd;
			FUnknownLedgers = new TSortedObjectList(new TCompareEvent(CompareUnknownLedgers));
			FJournalEntryOrigins = new TSortedObjectList(new TCompareEvent(CompareJournalEntryOrigins));
			// The old-database manager exists from construction onward, which is why Dispose
			// closes it unconditionally.
			FLastYearAccountsManager = FAccountsManager.CreateNewAMCloneSettings(FOldDbFilename, false);
		}

		public virtual void Dispose()
		{
			// A second Dispose call does nothing because of this flag.
			if (!FDisposed)
			{
				if (SysUtils.FileExists(FSieFilename))
				{
					SysUtils.DeleteFile(FSieFilename);
				}
				// The old database is closed here even when ChangeAccountsManager has already
				// closed it on a successful run.
				FLastYearAccountsManager.CloseDB();
				FLastYearAccountsManager = null;
				FUnknownLedgers.Free();
				FJournalEntryOrigins.Free();
				FDisposed = true;
			}
		}

		internal void ExportSie()
		{
			// Writes the live manager's data for the current year as SIE4 into the temporary file,
			// split into directory and file name as the writer expects.
			FUpdateStep = TUpdateBalances.ubExportSie;
			TSieWriter lSieWriter = new TSieWriter();
			try
			{
				lSieWriter.AccountsManager = FAccountsManager;
				lSieWriter.SieType = SieWriterTypesUnit.TSieType.stSie4;
				lSieWriter.Path = SysUtils.ExtractFilePath(FSieFilename);
				lSieWriter.FileName = SysUtils.ExtractFileName(FSieFilename);
				lSieWriter.BeginDate = FCurrentFinancialYearStart;
				lSieWriter.EndDate = FCurrentFinancialYearEnd;
				lSieWriter.ProgramName = "Rennorio Bokslut";
				lSieWriter.WriteFile();
			}
			finally
			{
				lSieWriter.Free();
			}
		}

		internal void SaveData()
		{
			FUpdateStep = TUpdateBalances.ubSaveData;
			IFinancialYearQuery lQuery = FAccountsManager.NewFinancialYearQuery();
			lQuery.SetBeginDate(FCurrentFinancialYearStart);
			lQuery.SetEndDate(FCurrentFinancialYearEnd);
			IFinancialYearList lFinancialYears = FAccountsManager.GetFinancialYearList(lQuery);
			// Zero or several years with exactly these start and end dates both abort the run,
			// since the year's unique id must be unambiguous.
			if (lFinancialYears.GetCount() != 1)
			{
				throw new Exception(string.Format("TUpdateAccountsManagerWithOldYears.SaveData: Can not find year {0} - {1}",
					SysUtils.DateToStr(FCurrentFinancialYearStart), SysUtils.DateToStr(FCurrentFinancialYearEnd)));
			}
			int lFYUniqueId = lFinancialYears.GetFinancialYear(0).GetUniqueId();
			// Capture must happen before ImportSIE, because the restore methods only read these
			// lists.
			SaveUnknownLedgerData(lFYUniqueId);
			SaveJournalEntryOriginData(lFYUniqueId);
		}

		internal void SaveUnknownLedgerData(int aFYUniqueId)
		{
			FUpdateStep = TUpdateBalances.ubSaveUnknownLedgerData;
			IAccountQuery lAccountQuery = FAccountsManager.NewAccountQuery();
			lAccountQuery.SetFinancialYearUniqueId(aFYUniqueId);
			IAccountList lAccounts = FAccountsManager.GetAccountList(lAccountQuery);
			// Only non-zero amounts are kept, stored with the period index j. For example, 100 in
			// the fourth period of an account gives an item with that account id, period 3 and
			// value 100; RestoreUnknownLedgerData uses the same index with GetPeriod.
			for (int i = 0; i < lAccounts.GetCount(); i++)
			{
				IAccount lAccount = lAccounts.GetAccount(i);
				IBalance lBalance = lAccount.GetFinancialYearBalance(aFYUniqueId);
				for (int j = 0; j < lBalance.GetPeriodCount(); j++)
				{
					IPeriodBalance lPeriodBalance = lBalance.GetPeriod(j);
					if (lPeriodBalance.GetUnknownLedgerEntries() != (Currency)0)
					{
						FUnknownLedgers.Add(new TUnknownLedgerentryData(lAccount.AccountId, j, lPeriodBalance.GetUnknownLedgerEntries()));
					}
				}
			}
		}

		internal void SaveJournalEntryOriginData(int aFYUniqueId)
		{
			FUpdateStep = TUpdateBalances.ubSaveJournalEntryOriginData;
			IJournalList lJournals = FAccountsManager.GetJournalList(FAccountsManager.NewJournalQuery());
			IJournalEntryOriginList lOrigins = FAccountsManager.GetJournalEntryOriginList(FAccountsManager.NewJournalEntryOriginQuery());
			// Origins whose application id is "Unknown" are left out, so only entries with another
			// origin are queried and recorded.
			List<int> lOriginUniqueIds = new List<int>();
			for (int i = 0; i < lOrigins.GetCount(); i++)
			{
				if (lOrigins.GetJournalEntryOrigin(i).GetApplicationId() != "Unknown")
				{
					lOriginUniqueIds.Add(lOrigins.GetJournalEntryOrigin(i).GetUniqueId());
				}
			}

			IJournalEntryQuery lEntryQuery = FAccountsManager.NewJournalEntryQuery();
			lEntryQuery.SetFinancialYearUniqueId(aFYUniqueId);
			lEntryQuery.SetArrayOfJournalEntryOriginUniqueId(lOriginUniqueIds.ToArray());
			IJournalEntryList lEntries = FAccountsManager.GetJournalEntryList(lEntryQuery);
			for (int i = 0; i < lEntries.GetCount(); i++)
			{
				IJournalEntry lEntry = lEntries.GetJournalEntry(i);
				IJournalEntryOrigin lOrigin = lOrigins.GetJournalEntryOriginByUniqueId(lEntry.GetJournalEntryOriginUniqueId());
				// The journal is recorded by its JournalId string, not its unique id, and
				// RestoreJournalEntryOriginData resolves that string again in the old database.
				// The lookup therefore does not rely on unique ids matching between the two
				// databases.
				FJournalEntryOrigins.Add(new TJournalEntryOriginData(lOrigin.GetApplicationId(), lOrigin.GetDescription(),
					FindJournalId(lJournals, lEntry.GetJournalUniqueId()), lEntry.GetJournalEntryId(), lEntry.GetJournalEntryText()));
			}
		}

		internal void RestoreUnknownLedgerData(int aFYUniqueId)
		{
			FUpdateStep = TUpdateBalances.ubRestoreUnknownLedgerData;
			// The current account and its balance are kept across iterations, so consecutive items
			// for the same AccountId update one balance object. That balance is written with
			// AddOrModifyBalance only when a different account is reached, and once more after the
			// loop.
			IAccount lAccount = null;
			IBalance lBalance = null;
			for (int i = 0; i < FUnknownLedgers.Count; i++)
			{
				TUnknownLedgerentryData lData = (TUnknownLedgerentryData)FUnknownLedgers[i];
				if (lData == null)
				{
					continue;
				}

				if (lAccount != null && lAccount.AccountId == lData.AccountId
					&& lBalance != null && lBalance.GetAccountUniqueId() == lAccount.GetUniqueId())
				{
					lBalance.GetPeriod(lData.Period).SetUnknownLedgerEntries(lData.Value);
				}
				else
				{
					if (lBalance != null)
					{
						FLastYearAccountsManager.AddOrModifyBalance(lBalance);
					}
					IAccountQuery lAccountQuery = FLastYearAccountsManager.NewAccountQuery();
					lAccountQuery.SetAccountId(lData.AccountId);
					lAccountQuery.SetFinancialYearUniqueId(aFYUniqueId);
					IAccountList lAccounts = FLastYearAccountsManager.GetAccountList(lAccountQuery);
					// When the account id does not match exactly one account in this year, the
					// item is not applied.
					if (lAccounts.GetCount() == 1)
					{
						lAccount = lAccounts.GetAccount(0);
						if (lAccount != null)
						{
							lBalance = lAccount.GetFinancialYearBalance(aFYUniqueId);
							if (lBalance != null)
							{
								lBalance.GetPeriod(lData.Period).SetUnknownLedgerEntries(lData.Value);
							}
						}
					}
				}
			}
			// Writes the balance of the last account processed; without this, the final group of
			// changes would be lost.
			if (lBalance != null)
			{
				FLastYearAccountsManager.AddOrModifyBalance(lBalance);
			}
		}

		internal void RestoreJournalEntryOriginData(int aFYUniqueId)
		{
			FUpdateStep = TUpdateBalances.ubRestoreJournalEntryOriginData;
			IJournalQuery lJournalQuery = FLastYearAccountsManager.NewJournalQuery();
			lJournalQuery.SetFinancialYearUniqueId(aFYUniqueId);
			IJournalList lJournals = FLastYearAccountsManager.GetJournalList(lJournalQuery);
			IJournalEntryOriginList lOrigins = FLastYearAccountsManager.GetJournalEntryOriginList(FLastYearAccountsManager.NewJournalEntryOriginQuery());
			for (int i = 0; i < FJournalEntryOrigins.Count; i++)
			{
				TJournalEntryOriginData lData = (TJournalEntryOriginData)FJournalEntryOrigins[i];
				int lJournalUniqueId = FindJournal(lJournals, lData.JournalId);
				// A journal id that is missing from the old database's year aborts the whole run.
				if (lJournalUniqueId == -1)
				{
					throw new Exception(string.Format("TUpdateAccountsManagerWithOldYears.RestoreJournalEntryOriginData: did not find Journal with JournalId= {0}",
						lData.JournalId));
				}
				IJournalEntryQuery lEntryQuery = FLastYearAccountsManager.NewJournalEntryQuery();
				lEntryQuery.SetFinancialYearUniqueId(aFYUniqueId);
				lEntryQuery.SetJournalUniqueId(lJournalUniqueId);
				lEntryQuery.SetJournalEntryId(lData.JournalEntryId);
				IJournalEntryList lEntries = FLastYearAccountsManager.GetJournalEntryList(lEntryQuery);
				// The origin is created in the old database if needed, even when no entry ends up
				// matching.
				int lOriginUniqueId = FLastYearAccountsManager.AddJournalEntryOriginIfNotExistsGetUniqueId(lData.JournalEntryOrigin, lData.Description);
				// A single match is updated directly. Otherwise, including when nothing matches,
				// the entry text decides, and only the first entry with equal text is changed. An
				// entry is saved only when its origin actually differs.
				if (lEntries.GetCount() == 1)
				{
					if (lEntries.GetJournalEntry(0).GetJournalEntryOriginUniqueId() != lOriginUniqueId)
					{
						lEntries.GetJournalEntry(0).SetJournalEntryOriginUniqueId(lOriginUniqueId);
						FLastYearAccountsManager.AddOrModifyJournalEntry(lEntries.GetJournalEntry(0));
					}
				}
				else
				{
					for (int j = 0; j < lEntries.GetCount(); j++)
					{
						if (lEntries.GetJournalEntry(j).GetJournalEntryText() == lData.JournalEntryText)
						{
							if (lEntries.GetJournalEntry(j).GetJournalEntryOriginUniqueId() != lOriginUniqueId)
							{
								lEntries.GetJournalEntry(j).SetJournalEntryOriginUniqueId(lOriginUniqueId);
								FLastYearAccountsManager.AddOrModifyJournalEntry(lEntries.GetJournalEntry(j));
							}
							break;
						}
					}
				}
			}
		}

		internal void ImportSIE()
		{
			FUpdateStep = TUpdateBalances.ubImportSie;
			TSieReader lSieReader = new TSieReader();
			// The reader options are passed as a combined numeric flag value.
			lSieReader.SieReaderOptions = (SieReaderTypesUnit.TSieReaderOptions)29859487;
			TSieModel lSieModel = new TSieModel((System.ComponentModel.Component)null);
			lSieReader.SieFileName = FSieFilename;
			lSieReader.ExpectedSieTypes = SieReaderTypesUnit.TSetOfSieTypes.stSie4;
			try
			{
				TSieReaderMessages lMessages;
				lSieReader.Read(ref lSieModel, out lMessages);
				try
				{
					// A user cancel and critical errors both abort before anything is written to
					// the old database. The critical-error message lists only the messages of
					// critical type, one per line.
					if (lMessages.ReadingCancelledByUser())
					{
						throw new Exception("Uppdatering av ingående balanser avbruten av användaren.");
					}
					if (lMessages.CriticalErrorsCount > 0)
					{
						string lMessage = "Allvarliga fel i sie filen. Importen avbryts. \r\n";
						for (int i = 0; i < lMessages.MessageCount; i++)
						{
							if (lMessages.MessageTypeByMessageItemId(i) == TSieMessageType.smtCriticalError)
							{
								lMessage = lMessage + lMessages.MessageTextByMessageItemId(i) + "\r\n";
							}
						}
						throw new Exception(lMessage);
					}

					// Observers are stopped for the bulk changes, and the finally block restarts
					// them even if the transfer throws.
					FLastYearAccountsManager.StopObservers();
					try
					{
						for (int i = 0; i < lSieModel.FinancialYearCollection.Count; i++)
						{
							SieModelPart2Unit.TFinancialYear lFinancialYear = lSieModel.FinancialYearCollection[i];
							// Every year present in the SIE model is created in the old database
							// before the transfer, since the transfer is given that database to
							// write into.
							TAMUtilities.AddFinancialYearIfNotExists(lFinancialYear.BeginningDate, lFinancialYear.EndDate, FLastYearAccountsManager);
						}
						TSieToAccountsManager.TTransferOptions lTransferOptions = GetDefaultTransferOptions();
						try
						{
							TSieToAccountsManager.Transfer(lSieModel, FLastYearAccountsManager, lTransferOptions);
						}
						finally
						{
							lTransferOptions.Free();
						}
					}
					finally
					{
						FLastYearAccountsManager.StartObservers();
					}
				}
				finally
				{
					Borland.Delphi.TObjectHelper.Free(lMessages);
				}
			}
			finally
			{
				Borland.Delphi.TObjectHelper.Free(lSieReader);
				Borland.Delphi.TObjectHelper.Free(lSieModel);
			}
		}

		internal void RestoreData()
		{
			FUpdateStep = TUpdateBalances.ubRestoreData;
			// After the import, the current year must exist exactly once in the old database; its
			// unique id there is used for both restores.
			IFinancialYearQuery lQuery = FLastYearAccountsManager.NewFinancialYearQuery();
			lQuery.SetBeginDate(FCurrentFinancialYearStart);
			lQuery.SetEndDate(FCurrentFinancialYearEnd);
			IFinancialYearList lFinancialYears = FLastYearAccountsManager.GetFinancialYearList(lQuery);
			if (lFinancialYears.GetCount() != 1)
			{
				throw new Exception(string.Format("TUpdateAccountsManagerWithOldYears.RestoreData: Can not find year {0} - {1}",
					SysUtils.DateToStr(FCurrentFinancialYearStart), SysUtils.DateToStr(FCurrentFinancialYearEnd)));
			}
			int lFYUniqueId = lFinancialYears.GetFinancialYear(0).GetUniqueId();
			RestoreUnknownLedgerData(lFYUniqueId);
			RestoreJournalEntryOriginData(lFYUniqueId);
		}

		internal void DeleteFutureYearInLastYearDb()
		{
			FUpdateStep = TUpdateBalances.ubDeleteFutureYears;
			// Looks only at the last six years of the old database and deletes any year beginning
			// on or after the current year start. This includes the current year itself, so the
			// import recreates it from the SIE file instead of merging into an existing copy.
			IFinancialYearList lFinancialYears = FLastYearAccountsManager.GetLastXFinancialYearList(6);
			for (int i = 0; i < lFinancialYears.GetCount(); i++)
			{
				if (lFinancialYears.GetFinancialYear(i).GetBeginDate() >= (DateTime)FCurrentFinancialYearStart)
				{
					FLastYearAccountsManager.DeleteFinancialYear(lFinancialYears.GetFinancialYear(i));
				}
			}
		}

		internal void ChangeAccountsManager()
		{
			FUpdateStep = TUpdateBalances.ubChangeAccountsManager;
			// The old database is closed before SwitchAMDatabase points the live manager at its
			// file.
			FLastYearAccountsManager.CloseDB();
			if (!FAccountsManager.SwitchAMDatabase(FLastYearAccountsManager.GetDatabaseFilename(), true))
			{
				throw new Exception("Misslyckades att kopiera över balanser ifrån föregående år.");
			}
		}

		internal bool CheckChartOfAccounts()
		{
			return true;
		}

		internal TSieToAccountsManager.TTransferOptions GetDefaultTransferOptions()
		{
			// Sets up the import so that it shows a wait form, uses Swedish rules and transfers
			// only the last year. Journal entries are limited to the current year's dates, and
			// closing balances are left unchanged.
			TSieToAccountsManager.TTransferOptions lResult = new TSieToAccountsManager.TTransferOptions();
			lResult.ShowWaitForm = true;
			lResult.Country = TSieToAccountsManager.TCountry.cSweden;
			lResult.TransferOnlyLastYear = true;
			lResult.ExtendedTypeInfo = null;
			lResult.TransferJournalEntries = true;
			lResult.JournalEntryDateAsFrom = FCurrentFinancialYearStart;
			lResult.JournalEntryDateUpTo = FCurrentFinancialYearEnd;
			lResult.UpdateClosingBalances = false;
			return lResult;
		}

		internal int CompareUnknownLedgers(object Item1, object Item2)
		{
			// Both sorted lists order and compare their items through the item type's Equal
			// method.
			return ((TUnknownLedgerentryData)Item1).Equal((TUnknownLedgerentryData)Item2);
		}

		internal int CompareJournalEntryOrigins(object Item1, object Item2)
		{
			return ((TJournalEntryOriginData)Item1).Equal((TJournalEntryOriginData)Item2);
		}

		internal string FindJournalId(IJournalList aJournals, int aJournalUniqueId)
		{
			// This fixed string is returned when no journal in the list has the given unique id.
			string lResult = "{EBE65BDC-5A80-4EC0-937A-03C7F2797B34}";
			for (int i = 0; i < aJournals.GetCount(); i++)
			{
				if (aJournals.GetJournal(i).GetUniqueId() == aJournalUniqueId)
				{
					lResult = aJournals.GetJournal(i).GetJournalId();
					break;
				}
			}
			return lResult;
		}

		internal int FindJournal(IJournalList aJournals, string aJournalId)
		{
			// Returns -1 when no journal has the id; RestoreJournalEntryOriginData treats that as
			// fatal.
			int lResult = -1;
			for (int i = 0; i < aJournals.GetCount(); i++)
			{
				if (aJournals.GetJournal(i).GetJournalId() == aJournalId)
				{
					lResult = aJournals.GetJournal(i).GetUniqueId();
					break;
				}
			}
			return lResult;
		}

		internal string GetUpdateStepText(TUpdateBalances aUpdateStep)
		{
			switch (aUpdateStep)
			{
				case TUpdateBalances.ubStart:
					return "Start";
				case TUpdateBalances.ubDeleteFutureYears:
					return "ubDeleteFutureYears";
				case TUpdateBalances.ubExportSie:
					return "ubExportSie";
				case TUpdateBalances.ubSaveData:
					return "ubSaveData";
				case TUpdateBalances.ubSaveUnknownLedgerData:
					return "ubSaveUnknownLedgerData";
				case TUpdateBalances.ubSaveJournalEntryOriginData:
					return "ubSaveJournalEntryOriginData";
				case TUpdateBalances.ubImportSie:
					return "ubImportSie";
				case TUpdateBalances.ubRestoreData:
					return "ubRestoreData";
				case TUpdateBalances.ubRestoreUnknownLedgerData:
					return "ubRestoreUnknownLedgerData";
				case TUpdateBalances.ubRestoreJournalEntryOriginData:
					return "ubRestoreJournalEntryOriginData";
				case TUpdateBalances.ubChangeAccountsManager:
					return "ubChangeAccountsManager";
				case TUpdateBalances.ubFinished:
					return "ubFinished";
				default:
					// Values outside the listed steps are reported as "Unknown " followed by their
					// number.
					return "Unknown " + ((int)aUpdateStep).ToString();
			}
		}

		public static bool Execute(IAccountsManager aAccountsManager, string aOldDbFilename,
			TDateTime aCurrentFinancialYearStart, TDateTime aCurrentFinancialYearEnd)
		{
			bool lResult = false;
			// With a null manager nothing runs and the result is false.
			if (aAccountsManager != null)
			{
				// The lock is held for the whole run and released in the outermost finally block,
				// after the updater is disposed.
				aAccountsManager.EnterCriticalSection();
				try
				{
					TUpdateAccountsManagerWithOldYears lUpdater = new TUpdateAccountsManagerWithOldYears(aAccountsManager,
						aOldDbFilename, aCurrentFinancialYearStart, aCurrentFinancialYearEnd);
					try
					{
						try
						{
							lUpdater.FUpdateStep = TUpdateBalances.ubStart;
							if (!lUpdater.CheckChartOfAccounts())
							{
								// Returning here still runs the analytics event, Dispose and
								// LeaveCriticalSection, and the result stays false.
								return lResult;
							}
							// The order matters. The old years are cleared before the import, and
							// the capture reads the live database before the switch replaces it.
							// RestoreData needs the year that ImportSIE created, and the switch
							// comes last so the live manager only moves to a completed database.
							lUpdater.DeleteFutureYearInLastYearDb();
							lUpdater.ExportSie();
							lUpdater.SaveData();
							lUpdater.ImportSIE();
							lUpdater.RestoreData();
							lUpdater.ChangeAccountsManager();
							lUpdater.FUpdateStep = TUpdateBalances.ubFinished;
							lResult = true;
						}
						finally
						{
							try
							{
								// Runs on both success and failure. On failure, FUpdateStep still
								// holds the step that threw; on success, it holds ubFinished.
								ICyveviaAnalyticSingleEvent lEvent = TCyveviaAnalytics.CreateSingleEvent("Update_Opening_Balance");
								lEvent.Info.FreeText1 = lUpdater.GetUpdateStepText(lUpdater.FUpdateStep);
								lEvent.Info.FreeText2 = ((int)lUpdater.FUpdateStep).ToString();
								lEvent.Info.FreeText3 = SysUtils.DateToStr(lUpdater.FCurrentFinancialYearStart) + " - " +
									SysUtils.DateToStr(lUpdater.FCurrentFinancialYearEnd);
								lEvent.Send();
							}
							catch (Exception)
							{
							}
						}
					}
					finally
					{
						lUpdater.Dispose();
					}
				}
				finally
				{
					aAccountsManager.LeaveCriticalSection();
				}
			}
			return lResult;
		}
	}
}
