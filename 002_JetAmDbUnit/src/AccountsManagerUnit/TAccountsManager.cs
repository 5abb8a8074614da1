/*
 * Wraps an accounts database behind the accounts-manager interfaces and sends most database work
 * through one worker thread. Each public method packs its arguments and hands either the matching
 * internal method ending in an underscore, or a named static method of an entity type, to that
 * thread, then unboxes the result. Entity objects such as years, periods, journals, entries,
 * accounts, accounting objects and balances are built locally but saved, deleted and listed on the
 * worker. Lookups use the database object's in-memory cache when it is active and fall back to SQL
 * otherwise. The database file also moves whole into and out of the surrounding storage: it is
 * closed, copied to or from a stream or temp file, and reopened, with observers paused while its
 * contents change. Init must run before the other members, and the worker's critical section is
 * held for the length of a transaction or an open cache.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using SysUtils = Borland.Vcl.Units.SysUtils;
using Windows = Borland.Vcl.Units.Windows;
using Variants = Borland.Vcl.Units.Variants;

namespace AccountsManagerUnit
{
	[TUnitName("AccountsManagerUnit")]
	public class TAccountsManager : TorvaVio.TMEPModelManager, AccountsManagerInterfaceUnit.IAccountsManager, DataModelTypes.IMEPModelManager, StorageTypes.IStorageWriteEntry, StorageTypes.IWriteNotification, AMTaDbQueryUnit.ITaDbQuery, IDisposable
	{
		/// <summary>
		/// File modes passed to TFileStream. WriteToStream_ opens the database file with the read
		/// mode, and ReadFromStream_ uses the create mode to make or overwrite the file before the
		/// stream is copied in.
		/// </summary>
		private const ushort fmOpenRead = 0;
		private const ushort fmCreate = 65535;

		/// <summary>
		/// Created in Init_, not in the constructor, so it is null until Init has run. Most members
		/// dereference it without a null check.
		/// </summary>
		private AccountsDbUnit.TAccountsDatabase FAccountsDatabase;
		/// <summary>
		/// Observer registry, created in the constructor and handed to the database object in
		/// Init_. It is marked dirty after a whole-file change: stream read, repair, switch, or a
		/// create with ResetDbInProgress.
		/// </summary>
		private AMNotifierUnit.TAMNotifier FAMNotifier;
		/// <summary>
		/// Worker that runs the database calls. It also owns the critical section behind
		/// EnterCriticalSection and LeaveCriticalSection. Dispose frees it last because CloseDB
		/// still runs on it.
		/// </summary>
		private AccountsManagerWorkerThreadUnit.TAccountsManagerWorkerThread FAccountsManagerWorkerThread;
		/// <summary>
		/// Only stored and returned by GetAllowNonNumericAccountId and SetAllowNonNumericAccountId.
		/// </summary>
		private bool FAllowNonNumericAccountId;
		/// <summary>
		/// WriteFirst_ sets this to the conversion result when an export is requested, or to empty
		/// when the database was open and no export was asked for. WriteToIndex writes it as
		/// SQLiteUrl when it is not empty.
		/// </summary>
		private string FSQLiteString;
		/// <summary>
		/// Count of open report and export connections, changed only by interlocked increment and
		/// decrement. PreWrite aborts an autosave while it is above zero.
		/// </summary>
		private int FConnectionCounter;
		/// <summary>
		/// Only stored and handed back by SetConvertAccountsManagerDB and
		/// GetConvertAccountsManagerDB.
		/// </summary>
		private AccountsManagerInterfaceUnit.TConvertAccountsManagerDB FOnConvertAccountsManagerDB;
		// The storage unit a model manager belongs to (set when the storage unit takes the manager in).
		private PelviZo.TMEPStorageUnit FMEPStorageUnit { get { return StorageUnit; } set { StorageUnit = value; } }
		/// <summary>
		/// Model-manager state kept for GetState and SetState. No member of this class acts on it.
		/// </summary>
		private DataModelTypes.TModelManagerState FState;
		[Browsable(false)]
		public bool DeleteDBFileOnDestroy { get { return FDeleteDBFileOnDestroy; } set { FDeleteDBFileOnDestroy = value; } }
		
		/// <summary>
		/// Read in Dispose. When it is true and a path is known, the database file is deleted after
		/// the database object is freed.
		/// </summary>
		private bool FDeleteDBFileOnDestroy = false;

		/// <summary>
		/// Runs the delegate with its arguments on the worker and returns the result boxed as
		/// object. Callers unbox it with a cast, so the delegate's return type and the caller's
		/// cast must agree or the cast throws.
		/// </summary>
		private object ExecuteOnWorkerThread(Delegate AMethod, params object[] AParams)
		{
			return FAccountsManagerWorkerThread.ExecuteMethod((Borland.Delphi.TMethod)AMethod, AParams);
		}

		/// <summary>
		/// Delphi-style 1-based substring that never throws. Null gives empty, an index below 1
		/// becomes 1, and the count is clipped to the end of the string. For example,
		/// Copy("ABCDEF", 3, 10) clips Count to 4 and returns "CDEF", while Copy("ABC", 5, 2) and
		/// any count of zero or less return empty.
		/// </summary>
		private static string Copy(string S, int Index, int Count)
		{
			if (S == null)
			{
				return "";
			}
			if (Index < 1)
			{
				Index = 1;
			}
			if ((Index > S.Length) || (Count <= 0))
			{
				return "";
			}
			if (Count > S.Length - Index + 1)
			{
				Count = S.Length - Index + 1;
			}
			return S.Substring(Index - 1, Count);
		}

		/// <summary>
		/// Runs on the worker, reached through Init. The database object is built and given to the
		/// worker before any file work, so later worker calls find it in place.
		/// </summary>
		internal void Init_([In] string AFileName, bool ACreateDb, uint ALocaleId, AMConstantsUnit.TAMDbType aDBType, [In] string AExtendedDbDescriptionFile, bool ResetDbInProgress)
		{
			FAccountsDatabase = new AccountsDbUnit.TAccountsDatabase(new AMConstantsUnit.TGetAccountsManager(this.GetAccountsManager), FAMNotifier, AExtendedDbDescriptionFile, ALocaleId, aDBType);
			FAccountsManagerWorkerThread.SetDB(FAccountsDatabase);
			// Three cases follow. A fresh file is created outside a storage read; an old file is
			// cleared and only its path kept during a storage read; otherwise an existing file is
			// opened.
			if (ACreateDb)
			{
				if (!TAMStorageReadEntry.IsReading(FMEPStorageUnit))
				{
					// The database is created and opened at once. ResetDbInProgress then marks the
					// notifier dirty so observers see a changed database.
					FAccountsDatabase.CreateDatabase(AFileName);
					FAccountsDatabase.OpenDatabase(true, AFileName);
					if (ResetDbInProgress)
					{
						FAMNotifier.SetIsDirty();
					}
				}
				else
				{
					// Any old file at the path is deleted so none of it survives. The database
					// stays closed here and is opened by ReadFromStream_ once the stored contents
					// have been written to this path.
					if (SysUtils.FileExists(AFileName))
					{
						SysUtils.DeleteFile(AFileName);
					}
					// the database the storage file holds is written there (ReadFromStream_)
					FAccountsDatabase.FDbPath = AFileName;
				}
			}
			else
			{
				// Opens an existing file without creating one; the true flag appears only right
				// after CreateDatabase.
				FAccountsDatabase.OpenDatabase(false, AFileName);
			}
		}

		/// <summary>
		/// Reopens with an empty path rather than a file name; SwitchAMDatabase reaches this
		/// through OpenDB after copying a new file over the current one.
		/// </summary>
		internal void OpenDB_()
		{
			FAccountsDatabase.OpenDatabase(false, "");
		}

		internal void CloseDB_()
		{
			FAccountsDatabase.CloseDatabase();
		}

		/// <summary>
		/// Null-safe. The result is false both before Init has created the database object and
		/// while the database is closed.
		/// </summary>
		internal bool IsDBOpen_()
		{
			int IntResult;
			if ((FAccountsDatabase == null) || !FAccountsDatabase.IsOpen())
			{
				IntResult = 0;
			}
			else
			{
				IntResult = 1;
			}
			bool Result = IntResult != 0;
			return Result;
		}

		/// <summary>
		/// Replaces the whole database file with the stream's contents. Observers are stopped first
		/// and restarted in the outer finally even if a step throws. The database is closed before
		/// fmCreate recreates its file underneath it.
		/// </summary>
		internal void ReadFromStream_(Borland.Vcl.TStream Stream)
		{
			StopObservers();
			try
			{
				if (FAccountsDatabase.IsOpen())
				{
					FAccountsDatabase.CloseDatabase();
				}
				// Uses DbPath, which Init_ records during a storage read, so Init must have run
				// with the target file name before this is called.
				Borland.Vcl.TFileStream DbFile = new Borland.Vcl.TFileStream(FAccountsDatabase.DbPath, fmCreate);
				try
				{
					// Copies Stream.Size bytes starting at the stream's current position, so the
					// stream has to be positioned at its start.
					DbFile.CopyFrom(Stream, Stream.Size);
				}
				finally
				{
					DbFile.Free();
				}
				// Reopening and the dirty mark happen only after a complete copy. If the copy
				// throws, the database is left closed and only the observers are restarted.
				FAccountsDatabase.OpenDatabase(false, FAccountsDatabase.DbPath);
				FAMNotifier.SetIsDirty();
			}
			finally
			{
				StartObservers();
			}
		}

		/// <summary>
		/// An open database is compacted and closed so its file is complete on disk. The whole file
		/// is then appended to Stream and the database opened. The final open runs whether or not
		/// the database was open on entry, and it is skipped if the copy throws.
		/// </summary>
		internal void WriteToStream_(Borland.Vcl.TStream Stream)
		{
			if (FAccountsDatabase.IsOpen())
			{
				FAccountsDatabase.CompactDatabase();
				FAccountsDatabase.CloseDatabase();
			}
			// Opened for reading only. The file is copied from its start into Stream at Stream's
			// current position.
			Borland.Vcl.TFileStream DbFile = new Borland.Vcl.TFileStream(FAccountsDatabase.DbPath, fmOpenRead);
			try
			{
				Stream.CopyFrom(DbFile, DbFile.Size);
			}
			finally
			{
				DbFile.Free();
			}
			FAccountsDatabase.OpenDatabase(false, FAccountsDatabase.DbPath);
		}

		/// <summary>
		/// The public wrappers from here on follow one pattern: the underscore method runs on the
		/// worker, and any result is cast back from object.
		/// </summary>
		public void OpenDB()
		{
			ExecuteOnWorkerThread(new Action(OpenDB_));
		}

		public void CloseDB()
		{
			ExecuteOnWorkerThread(new Action(CloseDB_));
		}

		public bool IsDBOpen()
		{
			// The boxed bool from IsDBOpen_ is unboxed here, so IsDBOpen is also false before
			// Init.
			bool Result = (bool)ExecuteOnWorkerThread(new Func<bool>(IsDBOpen_));
			return Result;
		}

		public void ReadFromStream(Borland.Vcl.TStream Stream)
		{
			ExecuteOnWorkerThread(new Action<Borland.Vcl.TStream>(ReadFromStream_), Stream);
		}

		public void WriteToStream(Borland.Vcl.TStream Stream)
		{
			ExecuteOnWorkerThread(new Action<Borland.Vcl.TStream>(WriteToStream_), Stream);
		}

		/// <summary>
		/// With the cache active, the account comes from the cache. Otherwise a select runs, and a
		/// match counts only when exactly one row comes back: the first Read takes the id and the
		/// second Read must fail. Zero rows and two or more rows both give -1, or an exception when
		/// AGetException is true.
		/// </summary>
		internal int GetUniqueIdByAccountId_([In] string AAccountId, bool AGetException)
		{
			System.Data.Common.DbDataReader AccountIdReader;
			int Result = -1;
			if (FAccountsDatabase.Cache.Active)
			{
				// Null becomes an empty string before the lookup. The text is not changed in any
				// other way.
				string SQLUpCased_AccountId = (AAccountId ?? "");
				AccountsManagerInterfaceUnit.IAccount FoundAccount = FAccountsDatabase.Cache.Accounts.GetAccountById(SQLUpCased_AccountId);
				if (FoundAccount != null)
				{
					Result = FoundAccount.UniqueId;
				}
				else
				{
					if (AGetException)
					{
						throw new Exception("Account id doesn't exist.");
					}
				}
			}
			else
			{
				bool EmptyDataSet = true;
				string SQLUpCased_AccountId = (AAccountId ?? "");
				int NextUniqueId = 0;
				AccountIdReader = FAccountsDatabase.InitDataReader(FAccountsDatabase.AmDb.SQL_SelectFromAccounts(), new object[] { SQLUpCased_AccountId });
				try
				{
					if (AccountIdReader.Read())
					{
						NextUniqueId = AccountIdReader.GetInt32(0);
						// EmptyDataSet is reused to mean that a second row exists. A single row
						// with id 42 leaves it false and yields 42, while two rows set it true and
						// the result falls back to -1.
						EmptyDataSet = AccountIdReader.Read();
					}
					if (!EmptyDataSet)
					{
						Result = NextUniqueId;
					}
					else
					{
						if (AGetException)
						{
							throw new Exception("Account id doesn't exist.");
						}
					}
				}
				finally
				{
					AccountIdReader.Close();
					AccountIdReader.Dispose();
					AccountIdReader = null;
				}
			}
			return Result;
		}

		/// <summary>
		/// Uses the same exactly-one-row rule as the account lookup, through the stored procedure
		/// that selects journal ids. It has no cache path.
		/// </summary>
		internal int GetUniqueIdByJournalId_([In] string AJournalId, [DefaultParameterValue(true)] bool AGetException)
		{
			System.Data.Common.DbDataReader Res;
			bool EmptyDataSet;
			int Result = -1;
			Res = FAccountsDatabase.InitStoredProc("SelectUniqueIdFromJournals", new object[] { AJournalId });
			try
			{
				EmptyDataSet = true;
				int NextUniqueId = 0;
				if (Res.Read())
				{
					NextUniqueId = Res.GetInt32(0);
					EmptyDataSet = Res.Read();
				}
				if (!EmptyDataSet)
				{
					Result = NextUniqueId;
				}
				else
				{
					if (AGetException)
					{
						throw new Exception("Journal id doesn't exist.");
					}
				}
			}
			finally
			{
				Res.Close();
				Res.Dispose();
				Res = null;
			}
			return Result;
		}

		/// <summary>
		/// The object id and the type id together select the row. As in the other lookups, exactly
		/// one match is required.
		/// </summary>
		internal int GetUniqueIdByAccountingObjectIdAndType_([In] string AAccountingObjectId, [In] string AAccountingObjectTypeId, bool AGetException)
		{
			System.Data.Common.DbDataReader NextUniqueIdReader;
			bool EmptyDataSet;
			int Result = -1;
			NextUniqueIdReader = FAccountsDatabase.InitDataReader(FAccountsDatabase.AmDb.SQL_SelectUniqueIdFromAccountingObjects(), new object[] { AAccountingObjectId, AAccountingObjectTypeId });
			try
			{
				EmptyDataSet = true;
				int NextUniqueId = 0;
				if (NextUniqueIdReader.Read())
				{
					NextUniqueId = NextUniqueIdReader.GetInt32(0);
					EmptyDataSet = NextUniqueIdReader.Read();
				}
				if (!EmptyDataSet)
				{
					Result = NextUniqueId;
				}
				else
				{
					if (AGetException)
					{
						throw new Exception("Accounting object doesn't exist.");
					}
				}
			}
			finally
			{
				NextUniqueIdReader.Close();
				NextUniqueIdReader.Dispose();
				NextUniqueIdReader = null;
			}
			return Result;
		}

		/// <summary>
		/// Finds the period covering ADate through a stored procedure. Zero or several matching
		/// periods both count as none. The error text shows the date as formatted by DateToStr.
		/// </summary>
		internal int GetPeriodUniqueIdByDate_([TDate] TDateTime ADate, bool AGetException)
		{
			System.Data.Common.DbDataReader NextUniqueIdReader;
			bool EmptyDataSet;
			int Result = -1;
			NextUniqueIdReader = FAccountsDatabase.InitStoredProc("SelectUniqueIdFromPeriodsByDate", new object[] { ADate });
			try
			{
				EmptyDataSet = true;
				int NextUniqueId = 0;
				if (NextUniqueIdReader.Read())
				{
					NextUniqueId = NextUniqueIdReader.GetInt32(0);
					EmptyDataSet = NextUniqueIdReader.Read();
				}
				if (!EmptyDataSet)
				{
					Result = NextUniqueId;
				}
				else
				{
					if (AGetException)
					{
						throw new Exception("No period exists for " + SysUtils.DateToStr(ADate) + ".");
					}
				}
			}
			finally
			{
				NextUniqueIdReader.Close();
				NextUniqueIdReader.Dispose();
				NextUniqueIdReader = null;
			}
			return Result;
		}
		
		/// <summary>
		/// AGetException defaults to true, so an unknown account id throws unless false is passed.
		/// </summary>
		public int GetUniqueIdByAccountId([In] string AAccountId, [DefaultParameterValue(true)] bool AGetException)
		{
			int Result = (int)ExecuteOnWorkerThread(new Func<string, bool, int>(GetUniqueIdByAccountId_), AAccountId, AGetException);
			return Result;
		}

		public int GetUniqueIdByJournalId([In] string AJournalId, [DefaultParameterValue(true)] bool AGetException)
		{
			int Result = (int)ExecuteOnWorkerThread(new Func<string, bool, int>(GetUniqueIdByJournalId_), AJournalId, AGetException);
			return Result;
		}

		public int GetUniqueIdByAccountingObjectIdAndType([In] string AAccountingObjectId, [In] string AAccountingObjectTypeId, [DefaultParameterValue(true)] bool AGetException)
		{
			int Result = (int)ExecuteOnWorkerThread(new Func<string, string, bool, int>(GetUniqueIdByAccountingObjectIdAndType_), AAccountingObjectId, AAccountingObjectTypeId, AGetException);
			return Result;
		}

		/// <summary>
		/// Resolves through the object-type lookup, which throws itself when AGetException is true.
		/// A null type is mapped to -1.
		/// </summary>
		public int GetUniqueIdByAccountingObjectTypeId([In] string AAccountingObjectTypeId, [DefaultParameterValue(true)] bool AGetException)
		{
			int Result;
			AccountsManagerInterfaceUnit.IAccountingObjectType AccountingObjectType = GetAccountingObjectTypeByObjectTypeId(AAccountingObjectTypeId, AGetException);
			if (AccountingObjectType != null)
			{
				Result = AccountingObjectType.UniqueId;
			}
			else
			{
				Result = -1;
			}
			return Result;
		}

		/// <summary>
		/// Lists journal entry origins filtered by application id, with the listing done on the
		/// worker. Exactly one match is accepted; none or several give -1, or an exception when
		/// AGetException is true.
		/// </summary>
		public int GetUniqueIdByApplicationId([In] string AApplicationId, [DefaultParameterValue(true)] bool AGetException)
		{
			int Result;
			AccountsManagerInterfaceUnit.IJournalEntryOriginQuery JournalEntryOriginQuery = NewJournalEntryOriginQuery();
			JournalEntryOriginQuery.ApplicationId = AApplicationId;
			AccountsManagerInterfaceUnit.IJournalEntryOriginList JournalEntryOriginList = GetJournalEntryOriginList(JournalEntryOriginQuery);
			if (JournalEntryOriginList.Count == 1)
			{
				Result = JournalEntryOriginList[0].UniqueId;
			}
			else
			{
				if (AGetException)
				{
					throw new Exception("Application id doesn't exist.");
				}
				Result = -1;
			}
			return Result;
		}

		public int GetPeriodUniqueIdByDate([TDate] TDateTime ADate, [DefaultParameterValue(true)] bool AGetException)
		{
			int Result = (int)ExecuteOnWorkerThread(new Func<TDateTime, bool, int>(GetPeriodUniqueIdByDate_), ADate, AGetException);
			return Result;
		}

		/// <summary>
		/// Builds a year bound to the database object with no reader and sets only its dates.
		/// Storing it is left to AddOrModifyFinancialYear.
		/// </summary>
		public AccountsManagerInterfaceUnit.IFinancialYear NewFinancialYear([TDate] TDateTime ABeginDate, [TDate] TDateTime AEndDate)
		{
			AccountsManagerInterfaceUnit.IFinancialYear Result = null;
			Result = new AMFinancialYearUnit.TFinancialYear(FAccountsDatabase, (System.Data.Common.DbDataReader)null);
			Result.BeginDate = ABeginDate;
			Result.EndDate = AEndDate;
			return Result;
		}

		/// <summary>
		/// A UniqueId of -1 is taken as never stored, so nothing is deleted and nobody is notified.
		/// Otherwise the row is deleted and observers of the year list get a deleted event carrying
		/// this year.
		/// </summary>
		internal void DeleteFinancialYear_(AccountsManagerInterfaceUnit.IFinancialYear AFinancialYear)
		{
			if (AFinancialYear.UniqueId != -1)
			{
				FAccountsDatabase.ExecuteNonQueryCommand(FAccountsDatabase.AmDb.SQL_DeleteFromFinancialYears(), new object[] { AFinancialYear.UniqueId });
				FAccountsDatabase.NotifyChange(AFinancialYear, AccountsManagerInterfaceUnit.TAMNotifyEvent.ottDeleted, AccountsManagerInterfaceUnit.TAMNotifierInterfaceType.anitFinancialYearList);
			}
		}

		/// <summary>
		/// Query objects are built with the current database type, which GetDbType reads from the
		/// database object, so this throws before Init.
		/// </summary>
		public AccountsManagerInterfaceUnit.IFinancialYearQuery NewFinancialYearQuery()
		{
			AccountsManagerInterfaceUnit.IFinancialYearQuery Result = null;
			Result = new AMFinancialYearUnit.TFinancialYearQuery(GetDbType());
			return Result;
		}

		public void AddOrModifyFinancialYear(AccountsManagerInterfaceUnit.IFinancialYear AFinancialYear)
		{
			// ExecuteType calls the static method named by the string on the given type, on the
			// worker, with these arguments. Because the name is a string, renaming that method is
			// not caught at compile time.
			FAccountsManagerWorkerThread.ExecuteType(typeof(AMFinancialYearUnit.TFinancialYear), "AddOrModify", new object[] { AFinancialYear, FAccountsDatabase });
		}

		public void DeleteFinancialYear(AccountsManagerInterfaceUnit.IFinancialYear AFinancialYear)
		{
			ExecuteOnWorkerThread(new Action<AccountsManagerInterfaceUnit.IFinancialYear>(DeleteFinancialYear_), AFinancialYear);
		}

		/// <summary>
		/// The cache is closed before the year is replaced, and observers are paused while it
		/// happens. Observers restart first. Then, if the cache had been active, it is reopened for
		/// the years between the new begin and end dates; when no such year exists the cache stays
		/// closed. Both restore steps sit in finally blocks, so they also run when the delete or
		/// the add throws.
		/// </summary>
		internal void ClearAndNewFinancialYear_(AccountsManagerInterfaceUnit.IFinancialYear AFinancialYear, [TDate] TDateTime ABeginDate, [TDate] TDateTime AEndDate)
		{
			bool CacheActive = FAccountsDatabase.Cache.Active;
			if (CacheActive)
			{
				FAccountsDatabase.Cache.CloseCache();
			}
			try
			{
				StopObservers();
				try
				{
					// Uses the public DeleteFinancialYear, so the delete is dispatched to the
					// worker again from within this worker call.
					DeleteFinancialYear(AFinancialYear);
					AMUtilitiesUnit.TAMUtilities.AddFinancialYearIfNotExists(ABeginDate, AEndDate, this);
				}
				finally
				{
					StartObservers();
				}
			}
			finally
			{
				if (CacheActive)
				{
					AccountsManagerInterfaceUnit.IFinancialYearList ZFinancialYearList;
					AccountsManagerInterfaceUnit.IFinancialYearQuery ZFinancialYearQuery = NewFinancialYearQuery();
					ZFinancialYearQuery.BeginDateAsFrom = ABeginDate;
					ZFinancialYearQuery.EndDateUpTo = AEndDate;
					ZFinancialYearList = GetFinancialYearList(ZFinancialYearQuery);
					if (ZFinancialYearList.Count != 0)
					{
						FAccountsDatabase.Cache.OpenCache(ZFinancialYearList);
					}
				}
			}
		}

		public void ClearAndNewFinancialYear(AccountsManagerInterfaceUnit.IFinancialYear AFinancialYear, [TDate] TDateTime ABeginDate, [TDate] TDateTime AEndDate)
		{
			ExecuteOnWorkerThread(new Action<AccountsManagerInterfaceUnit.IFinancialYear, TDateTime, TDateTime>(ClearAndNewFinancialYear_), AFinancialYear, ABeginDate, AEndDate);
		}

		internal AccountsManagerInterfaceUnit.IFinancialYearList GetFinancialYearList_(AccountsManagerInterfaceUnit.IFinancialYearQuery Query)
		{
			AccountsManagerInterfaceUnit.IFinancialYearList Result;
			// The list object receives the query and the database object and is returned as built.
			Result = new AMFinancialYearUnit.TFinancialYearList(Query, FAccountsDatabase);
			return Result;
		}

		public AccountsManagerInterfaceUnit.IFinancialYearList GetFinancialYearList(AccountsManagerInterfaceUnit.IFinancialYearQuery Query)
		{
			AccountsManagerInterfaceUnit.IFinancialYearList Result = (AccountsManagerInterfaceUnit.IFinancialYearList)ExecuteOnWorkerThread(new Func<AccountsManagerInterfaceUnit.IFinancialYearQuery, AccountsManagerInterfaceUnit.IFinancialYearList>(GetFinancialYearList_), Query);
			return Result;
		}

		/// <summary>
		/// Returns the UniqueId column of the first row, or -1 when the query returns no rows.
		/// </summary>
		internal int LastFinancialYearUniqueId_()
		{
			int Result = -1;
			System.Data.Common.DbDataReader NextUniqueIdReader = FAccountsDatabase.InitDataReader(FAccountsDatabase.AmDb.SQL_LastFinancialYearUniqueId_());
			try
			{
				if (NextUniqueIdReader.Read())
				{
					Result = NextUniqueIdReader.GetInt32(NextUniqueIdReader.GetOrdinal("UniqueId"));
				}
			}
			finally
			{
				NextUniqueIdReader.Close();
				NextUniqueIdReader.Dispose();
				NextUniqueIdReader = null;
			}
			return Result;
		}

		/// <summary>
		/// Year 0 returns -1 without running a query. Any other year is passed as EncodeDate(AYear,
		/// 1, 1), the first day of that year, and the UniqueId of the first row returned is the
		/// result.
		/// </summary>
		internal int LastFinancialYearUniqueIdBeforeYear_(int AYear)
		{
			int Result = -1;
			if (AYear != 0)
			{
				System.Data.Common.DbDataReader ResultReader = FAccountsDatabase.InitDataReader(FAccountsDatabase.AmDb.SQL_LastFinancialYearUniqueIdBeforeYear_(), new object[] { SysUtils.EncodeDate((ushort)AYear, (ushort)1, (ushort)1) });
				try
				{
					if (ResultReader.Read())
					{
						Result = ResultReader.GetInt32(ResultReader.GetOrdinal("UniqueId"));
					}
				}
				finally
				{
					ResultReader.Close();
					ResultReader.Dispose();
					ResultReader = null;
				}
			}
			return Result;
		}

		public int LastFinancialYearUniqueId()
		{
			int Result = (int)ExecuteOnWorkerThread(new Func<int>(LastFinancialYearUniqueId_));
			return Result;
		}

		public int LastFinancialYearUniqueIdBeforeYear(int AYear)
		{
			int Result = (int)ExecuteOnWorkerThread(new Func<int, int>(LastFinancialYearUniqueIdBeforeYear_), AYear);
			return Result;
		}

		/// <summary>
		/// Passes a zero end date. GetXFinancialYearListByLastYearEndDate_ treats zero as having no
		/// anchor year, so its anchor check is skipped.
		/// </summary>
		public AccountsManagerInterfaceUnit.IFinancialYearList GetLastXFinancialYearList(int NumberOfYears)
		{
			AccountsManagerInterfaceUnit.IFinancialYearList Result = GetXFinancialYearListByLastYearEndDate(NumberOfYears, (TDateTime)0);
			return Result;
		}

		/// <summary>
		/// Asks the query for ANumberOfYears years with ALastYearBeginDate as the last year's begin
		/// date. A count of zero gives an empty list without querying.
		/// </summary>
		internal AccountsManagerInterfaceUnit.IFinancialYearList GetXFinancialYearListByLastYearBeginDate_(int ANumberOfYears, [TDate] TDateTime ALastYearBeginDate)
		{
			AccountsManagerInterfaceUnit.IFinancialYearList Result;
			if (ANumberOfYears != 0)
			{
				AccountsManagerInterfaceUnit.IFinancialYearQuery Query = NewFinancialYearQuery();
				Query.XFinancialYears = ANumberOfYears;
				Query.XFYLastYearBeginDate = ALastYearBeginDate;
				Result = GetFinancialYearList(Query);
				// When a non-zero date is given and the first year returned does not begin on it,
				// the list is replaced by an empty one. An absent anchor year therefore yields
				// nothing rather than some other set of years.
				if ((ALastYearBeginDate != (TDateTime)0) && (Result.Count != 0) && (Result[0].BeginDate != ALastYearBeginDate))
				{
					Result = new AMFinancialYearUnit.TFinancialYearList(GetAccountsManager());
				}
			}
			else
			{
				Result = new AMFinancialYearUnit.TFinancialYearList(GetAccountsManager());
			}
			return Result;
		}

		public AccountsManagerInterfaceUnit.IFinancialYearList GetXFinancialYearListByLastYearBeginDate(int ANumberOfYears, [TDate] TDateTime ALastYearBeginDate)
		{
			AccountsManagerInterfaceUnit.IFinancialYearList Result = (AccountsManagerInterfaceUnit.IFinancialYearList)ExecuteOnWorkerThread(new Func<int, TDateTime, AccountsManagerInterfaceUnit.IFinancialYearList>(GetXFinancialYearListByLastYearBeginDate_), ANumberOfYears, ALastYearBeginDate);
			return Result;
		}

		/// <summary>
		/// Mirror of the begin-date version. It sets XFYLastYearEndDate and compares
		/// Result[0].EndDate with the anchor.
		/// </summary>
		internal AccountsManagerInterfaceUnit.IFinancialYearList GetXFinancialYearListByLastYearEndDate_(int ANumberOfYears, [TDate] TDateTime ALastYearEndDate)
		{
			AccountsManagerInterfaceUnit.IFinancialYearList Result;
			if (ANumberOfYears != 0)
			{
				AccountsManagerInterfaceUnit.IFinancialYearQuery Query = NewFinancialYearQuery();
				Query.XFinancialYears = ANumberOfYears;
				Query.XFYLastYearEndDate = ALastYearEndDate;
				Result = GetFinancialYearList(Query);
				if ((ALastYearEndDate != (TDateTime)0) && (Result.Count != 0) && (Result[0].EndDate != ALastYearEndDate))
				{
					Result = new AMFinancialYearUnit.TFinancialYearList(GetAccountsManager());
				}
			}
			else
			{
				Result = new AMFinancialYearUnit.TFinancialYearList(GetAccountsManager());
			}
			return Result;
		}

		public AccountsManagerInterfaceUnit.IFinancialYearList GetXFinancialYearListByLastYearEndDate(int ANumberOfYears, [TDate] TDateTime ALastYearEndDate)
		{
			AccountsManagerInterfaceUnit.IFinancialYearList Result = (AccountsManagerInterfaceUnit.IFinancialYearList)ExecuteOnWorkerThread(new Func<int, TDateTime, AccountsManagerInterfaceUnit.IFinancialYearList>(GetXFinancialYearListByLastYearEndDate_), ANumberOfYears, ALastYearEndDate);
			return Result;
		}

		/// <summary>
		/// When the period is absent, the cache path returns -1 but the SQL path throws. The
		/// outcome therefore depends on whether the cache is active.
		/// </summary>
		internal int GetFinancialYearUniqueIdFromPeriodUniqueId_(int APeriodUniqueId)
		{
			int Result = -1;
			if (FAccountsDatabase.Cache.Active)
			{
				AccountsManagerInterfaceUnit.IPeriod Period = FAccountsDatabase.Cache.Periods.GetPeriodByUniqueId(APeriodUniqueId);
				if (Period != null)
				{
					Result = Period.FinancialYearUniqueId;
				}
			}
			else
			{
				System.Data.Common.DbDataReader ResultReader = FAccountsDatabase.InitDataReader(FAccountsDatabase.AmDb.SQL_GetFinancialYearUniqueIdFromPeriodUniqueId(APeriodUniqueId));
				try
				{
					if (ResultReader.Read())
					{
						Result = ResultReader.GetInt32(0);
					}
					else
					{
						throw new Exception("TAccountsManager.GetFinancialYearUniqueIdFromPeriodUniqueId: Period does not exist.");
					}
				}
				finally
				{
					ResultReader.Close();
					ResultReader.Dispose();
					ResultReader = null;
				}
			}
			return Result;
		}

		public int GetFinancialYearUniqueIdFromPeriodUniqueId(int APeriodUniqueId)
		{
			int Result = (int)ExecuteOnWorkerThread(new Func<int, int>(GetFinancialYearUniqueIdFromPeriodUniqueId_), APeriodUniqueId);
			return Result;
		}

		/// <summary>
		/// Saves changes to an existing period through the static Modify of the period type, run on
		/// the worker.
		/// </summary>
		public void ModifyPeriod(AccountsManagerInterfaceUnit.IPeriod APeriod)
		{
			FAccountsManagerWorkerThread.ExecuteType(typeof(AMPeriodUnit.TPeriod), "Modify", new object[] { APeriod, FAccountsDatabase });
		}

		public AccountsManagerInterfaceUnit.IPeriodQuery NewPeriodQuery()
		{
			AccountsManagerInterfaceUnit.IPeriodQuery Result;
			Result = new AMPeriodUnit.TPeriodQuery(GetDbType());
			return Result;
		}

		internal AccountsManagerInterfaceUnit.IPeriodList GetPeriodList_(AccountsManagerInterfaceUnit.IPeriodQuery APeriodQuery)
		{
			AccountsManagerInterfaceUnit.IPeriodList Result;
			Result = new AMPeriodUnit.TPeriodList(APeriodQuery, FAccountsDatabase);
			return Result;
		}

		public AccountsManagerInterfaceUnit.IPeriodList GetPeriodList(AccountsManagerInterfaceUnit.IPeriodQuery APeriodQuery)
		{
			AccountsManagerInterfaceUnit.IPeriodList Result = (AccountsManagerInterfaceUnit.IPeriodList)ExecuteOnWorkerThread(new Func<AccountsManagerInterfaceUnit.IPeriodQuery, AccountsManagerInterfaceUnit.IPeriodList>(GetPeriodList_), APeriodQuery);
			return Result;
		}

		public AccountsManagerInterfaceUnit.IJournal NewJournal([In] string AJournalId)
		{
			AccountsManagerInterfaceUnit.IJournal Result = null;
			Result = new AMJournalUnit.TJournal(FAccountsDatabase, null);
			Result.JournalId = AJournalId;
			return Result;
		}

		public void AddOrModifyJournal(AccountsManagerInterfaceUnit.IJournal AJournal)
		{
			FAccountsManagerWorkerThread.ExecuteType(typeof(AMJournalUnit.TJournal), "AddOrModify", new object[] { AJournal, FAccountsDatabase });
		}

		/// <summary>
		/// The result is the boxed int returned by the named static method, unboxed here.
		/// </summary>
		public int AddJournalIfNotExistsGetUniqueId([In] string AJournalId)
		{
			int Result = (int)FAccountsManagerWorkerThread.ExecuteType(typeof(AMJournalUnit.TJournal), "AddJournalIfNotExistsGetUniqueId", new object[] { AJournalId, FAccountsDatabase });
			return Result;
		}

		public void DeleteJournal(AccountsManagerInterfaceUnit.IJournal AJournal)
		{
			ExecuteOnWorkerThread(new Action<AccountsManagerInterfaceUnit.IJournal>(DeleteJournal1_), AJournal);
		}

		public void DeleteJournal([In] string AJournalId)
		{
			ExecuteOnWorkerThread(new Action<string>(DeleteJournal2_), AJournalId);
		}

		internal void DeleteJournal1_(AccountsManagerInterfaceUnit.IJournal AJournal)
		{
			AMJournalUnit.TJournal.Delete(AJournal, FAccountsDatabase);
		}

		internal void DeleteJournal2_([In] string AJournalId)
		{
			AMJournalUnit.TJournal.Delete(AJournalId, FAccountsDatabase);
		}

		/// <summary>
		/// True only when exactly one journal row matches: the first Read must succeed and the
		/// second must fail. Zero rows and duplicate rows both give false.
		/// </summary>
		internal bool JournalExists_([In] string AJournalId)
		{
			System.Data.Common.DbDataReader res;
			bool Result;
			{
				res = FAccountsDatabase.InitStoredProc("SelectUniqueIdFromJournals", new object[] { AJournalId });
				try
				{
					int IntResult;
					if (!res.Read() || res.Read())
					{
						IntResult = 0;
					}
					else
					{
						IntResult = 1;
					}
					Result = IntResult != 0;
				}
				finally
				{
					res.Close();
					res.Dispose();
					res = null;
				}
			}
			return Result;
		}

		public bool JournalExists([In] string AJournalId)
		{
			bool Result = (bool)ExecuteOnWorkerThread(new Func<string, bool>(JournalExists_), AJournalId);
			return Result;
		}

		public AccountsManagerInterfaceUnit.IJournalQuery NewJournalQuery()
		{
			AccountsManagerInterfaceUnit.IJournalQuery Result;
			Result = new AMJournalUnit.TJournalQuery();
			return Result;
		}

		internal AccountsManagerInterfaceUnit.IJournalList GetJournalList_(AccountsManagerInterfaceUnit.IJournalQuery Query)
		{
			AccountsManagerInterfaceUnit.IJournalList Result;
			Result = new AMJournalUnit.TJournalList(this, Query, FAccountsDatabase);
			return Result;
		}

		public AccountsManagerInterfaceUnit.IJournalList GetJournalList(AccountsManagerInterfaceUnit.IJournalQuery Query)
		{
			AccountsManagerInterfaceUnit.IJournalList Result = (AccountsManagerInterfaceUnit.IJournalList)ExecuteOnWorkerThread(new Func<AccountsManagerInterfaceUnit.IJournalQuery, AccountsManagerInterfaceUnit.IJournalList>(GetJournalList_), Query);
			return Result;
		}

		public AccountsManagerInterfaceUnit.IJournalEntry NewJournalEntry()
		{
			AccountsManagerInterfaceUnit.IJournalEntry Result;
			Result = new AMJournalEntryUnit.TJournalEntry(FAccountsDatabase, null);
			return Result;
		}

		public void AddOrModifyJournalEntry(AccountsManagerInterfaceUnit.IJournalEntry AJournalEntry)
		{
			FAccountsManagerWorkerThread.ExecuteType(typeof(AMJournalEntryUnit.TJournalEntry), "AddOrModify", new object[] { AJournalEntry, FAccountsDatabase });
		}

		public void DeleteJournalEntry(AccountsManagerInterfaceUnit.IJournalEntry AJournalEntry)
		{
			ExecuteOnWorkerThread(new Action<AccountsManagerInterfaceUnit.IJournalEntry>(DeleteJournalEntry1_), AJournalEntry);
		}

		public void DeleteJournalEntry([In] string AJournalId, [In] string AJournalEntryId, int AFinancialYearUniqueId)
		{
			ExecuteOnWorkerThread(new Action<string, string, int>(DeleteJournalEntry2_), AJournalId, AJournalEntryId, AFinancialYearUniqueId);
		}

		internal void DeleteJournalEntry1_(AccountsManagerInterfaceUnit.IJournalEntry AJournalEntry)
		{
			AMJournalEntryUnit.TJournalEntry.Delete(AJournalEntry, FAccountsDatabase);
		}

		internal void DeleteJournalEntry2_([In] string AJournalId, [In] string AJournalEntryId, int AFinancialYearUniqueId)
		{
			AMJournalEntryUnit.TJournalEntry.Delete(AJournalId, AJournalEntryId, AFinancialYearUniqueId, FAccountsDatabase);
		}

		public void CancelJournalEntry(AccountsManagerInterfaceUnit.IJournalEntry AJournalEntry)
		{
			ExecuteOnWorkerThread(new Action<AccountsManagerInterfaceUnit.IJournalEntry>(CancelJournalEntry1_), AJournalEntry);
		}

		public void CancelJournalEntry([In] string AJournalId, [In] string AJournalEntryId, int AFinancialYearUniqueId)
		{
			ExecuteOnWorkerThread(new Action<string, string, int>(CancelJournalEntry2_), AJournalId, AJournalEntryId, AFinancialYearUniqueId);
		}

		internal void CancelJournalEntry1_(AccountsManagerInterfaceUnit.IJournalEntry AJournalEntry)
		{
			AMJournalEntryUnit.TJournalEntry.Cancel(AJournalEntry, FAccountsDatabase);
		}

		internal void CancelJournalEntry2_([In] string AJournalId, [In] string AJournalEntryId, int AFinancialYearUniqueId)
		{
			AMJournalEntryUnit.TJournalEntry.Cancel(AJournalId, AJournalEntryId, AFinancialYearUniqueId, FAccountsDatabase);
		}

		public void CancelJournalEntryButDeleteIfLast(AccountsManagerInterfaceUnit.IJournalEntry AJournalEntry)
		{
			FAccountsManagerWorkerThread.ExecuteType(typeof(AMJournalEntryUnit.TJournalEntry), "CancelButDeleteIfLast", new object[] { AJournalEntry, FAccountsDatabase });
		}

		public bool CancelJournalEntryButDeleteIfLast_WillDelete(AccountsManagerInterfaceUnit.IJournalEntry AJournalEntry)
		{
			bool Result = (bool)FAccountsManagerWorkerThread.ExecuteType(typeof(AMJournalEntryUnit.TJournalEntry), "CancelButDeleteIfLast_WillDelete", new object[] { AJournalEntry, FAccountsDatabase });
			return Result;
		}

		/// <summary>
		/// Loads the whole entry through the worker and tests it for null, so checking existence
		/// costs a full load.
		/// </summary>
		public bool JournalEntryExists([In] string AJournalId, [In] string AJournalEntryId, int AFinancialYearUniqueId)
		{
			bool Result = GetJournalEntry(AJournalId, AJournalEntryId, AFinancialYearUniqueId) != null;
			return Result;
		}

		public AccountsManagerInterfaceUnit.IJournalEntry GetJournalEntry([In] string AJournalId, [In] string AJournalEntryId, int AFinancialYearUniqueId)
		{
			AccountsManagerInterfaceUnit.IJournalEntry Result = (AccountsManagerInterfaceUnit.IJournalEntry)FAccountsManagerWorkerThread.ExecuteType(typeof(AMJournalEntryUnit.TJournalEntry), "GetJournalEntry", new object[] { AJournalId, AJournalEntryId, AFinancialYearUniqueId, FAccountsDatabase });
			return Result;
		}

		public AccountsManagerInterfaceUnit.IJournalEntryQuery NewJournalEntryQuery()
		{
			AccountsManagerInterfaceUnit.IJournalEntryQuery Result;
			Result = new AMJournalEntryUnit.TJournalEntryQuery(GetDbType());
			return Result;
		}

		internal AccountsManagerInterfaceUnit.IJournalEntryList GetJournalEntryList_(AccountsManagerInterfaceUnit.IJournalEntryQuery AJournalEntryQuery)
		{
			AccountsManagerInterfaceUnit.IJournalEntryList Result;
			Result = new AMJournalEntryUnit.TJournalEntryList(this, AJournalEntryQuery, FAccountsDatabase);
			return Result;
		}

		public AccountsManagerInterfaceUnit.IJournalEntryList GetJournalEntryList(AccountsManagerInterfaceUnit.IJournalEntryQuery AJournalEntryQuery)
		{
			AccountsManagerInterfaceUnit.IJournalEntryList Result = (AccountsManagerInterfaceUnit.IJournalEntryList)ExecuteOnWorkerThread(new Func<AccountsManagerInterfaceUnit.IJournalEntryQuery, AccountsManagerInterfaceUnit.IJournalEntryList>(GetJournalEntryList_), AJournalEntryQuery);
			return Result;
		}

		/// <summary>
		/// The -1 default is passed unchanged to the helper type, along with the database object.
		/// </summary>
		public void MakeJournalEntryIdsUniqueWithinJournalsWithinYears([DefaultParameterValue(-1)] int AFinancialYearUniqueId)
		{
			FAccountsManagerWorkerThread.ExecuteType(typeof(MakeJournalEntryIdsUniqueUnit.TMakeJournalEntryIdsUnique), "MakeJournalEntryIdsUniqueWithinJournalsWithinYears", new object[] { FAccountsDatabase, AFinancialYearUniqueId });
		}

		internal void ForOneMakeJournalEntryIdsUniqueWithinJournalWithinYear1_([In] string AJournalEntryOriginalId, int AJournalUniqueId, int APeriodUniqueId)
		{
			MakeJournalEntryIdsUniqueUnit.TMakeJournalEntryIdsUnique.ForOneMakeJournalEntryIdsUniqueWithinJournalWithinYear(FAccountsDatabase, AJournalEntryOriginalId, AJournalUniqueId, APeriodUniqueId);
		}

		public void ForOneMakeJournalEntryIdsUniqueWithinJournalWithinYear([In] string AJournalEntryOriginalId, int AJournalUniqueId, int APeriodUniqueId)
		{
			ExecuteOnWorkerThread(new Action<string, int, int>(ForOneMakeJournalEntryIdsUniqueWithinJournalWithinYear1_), AJournalEntryOriginalId, AJournalUniqueId, APeriodUniqueId);
		}

		internal void ForOneMakeJournalEntryIdsUniqueWithinJournalWithinYear2_(int AJournalEntryUniqueId)
		{
			MakeJournalEntryIdsUniqueUnit.TMakeJournalEntryIdsUnique.ForOneMakeJournalEntryIdsUniqueWithinJournalWithinYear(FAccountsDatabase, AJournalEntryUniqueId);
		}

		public void ForOneMakeJournalEntryIdsUniqueWithinJournalWithinYear(int AJournalEntryUniqueId)
		{
			ExecuteOnWorkerThread(new Action<int>(ForOneMakeJournalEntryIdsUniqueWithinJournalWithinYear2_), AJournalEntryUniqueId);
		}

		internal bool AnyJournalEntriesExist1_()
		{
			// A row counts when its first column is not NULL; see IsTableEmpty.
			bool Result = !IsTableEmpty(FAccountsDatabase.AmDb.SQL_AnyJournalEntriesExist1_());
			return Result;
		}

		public bool AnyJournalEntriesExist()
		{
			bool Result = (bool)ExecuteOnWorkerThread(new Func<bool>(AnyJournalEntriesExist1_));
			return Result;
		}

		internal bool AnyJournalEntriesExist2_(int AFinancialYearUniqueId)
		{
			bool Result = !IsTableEmpty(FAccountsDatabase.AmDb.SQL_AnyJournalEntriesExist2_(), AFinancialYearUniqueId);
			return Result;
		}

		public bool AnyJournalEntriesExist(int AFinancialYearUniqueId)
		{
			bool Result = (bool)ExecuteOnWorkerThread(new Func<int, bool>(AnyJournalEntriesExist2_), AFinancialYearUniqueId);
			return Result;
		}

		/// <summary>
		/// The out values are zeroed and passed by ref into a helper object. The helper's counting
		/// method runs on the worker through ExecuteDelegate, and the counts are then read back
		/// from the helper's properties. The helper is freed even when the call throws, in which
		/// case both outputs stay zero.
		/// </summary>
		public void GetJournalEntryCountAndLedgerEntryCount([TDate] TDateTime AJournalEntryDateAsFrom, [TDate] TDateTime AJournalEntryDateUpTo, [In] string AJournalIdAsFrom, [In] string AJournalIdUpTo, bool AJournalIdAsFromIsSet, bool AJournalIdUpToIsSet, [In] string AJournalEntryOriginalIdAsFrom, [In] string AJournalEntryOriginalIdUpTo, int[] AArrayOfJournalEntryOriginUniqueId, out int AJournalEntryCount, out int ALedgerEntryCount)
		{
			AJournalEntryCount = 0;
			ALedgerEntryCount = 0;
			var GetJournalEntryCountAndLedgerEntryCountHelper = new TGetJournalEntryCountAndLedgerEntryCountHelper(AJournalEntryDateAsFrom, AJournalEntryDateUpTo, AJournalIdAsFrom, AJournalIdUpTo, AJournalIdAsFromIsSet, AJournalIdUpToIsSet, AJournalEntryOriginalIdAsFrom, AJournalEntryOriginalIdUpTo, AArrayOfJournalEntryOriginUniqueId, ref AJournalEntryCount, ref ALedgerEntryCount);
			try
			{
				FAccountsManagerWorkerThread.ExecuteDelegate(new AccountsDbUnit.TCallDB(GetJournalEntryCountAndLedgerEntryCountHelper.GetJournalEntryCountAndLedgerEntryCount), null);
				AJournalEntryCount = GetJournalEntryCountAndLedgerEntryCountHelper.JournalEntryCount;
				ALedgerEntryCount = GetJournalEntryCountAndLedgerEntryCountHelper.LedgerEntryCount;
			}
			finally
			{
				GetJournalEntryCountAndLedgerEntryCountHelper.Free();
			}
		}

		public AccountsManagerInterfaceUnit.IJournalEntryOriginQuery NewJournalEntryOriginQuery()
		{
			AccountsManagerInterfaceUnit.IJournalEntryOriginQuery Result;
			Result = new AMJournalEntryOriginUnit.TJournalEntryOriginQuery();
			return Result;
		}

		/// <summary>
		/// The application id is trimmed and cut to 10 characters, and the description trimmed and
		/// cut to 50. An existing origin with that id is reused; otherwise a new unique id is taken
		/// and a row is inserted. For example, "  ABCDEFGHIJKL " becomes "ABCDEFGHIJ", so two ids
		/// sharing their first 10 characters map to the same origin.
		/// </summary>
		internal int AddJournalEntryOriginIfNotExistsGetUniqueId_([In] string AApplicationId, [In] string ADescription)
		{
			int Result;
			string App = Copy(SysUtils.Trim(AApplicationId), 1, 10);
			string Descr = Copy(SysUtils.Trim(ADescription), 1, 50);
			// Checked after trimming and cutting, so an id made only of spaces is rejected as
			// well.
			if (App == SysUtils.EmptyStr)
			{
				throw new Exception("TAccountsManager.AddJournalEntryOriginIfNotExistsGetUniqueId: ApplicationId must not be empty.");
			}
			// Passes false, so an unknown application yields -1 and leads to an insert instead of
			// an exception.
			Result = this.GetUniqueIdByApplicationId(App, false);
			if (Result == -1)
			{
				Result = FAccountsDatabase.GetNewUniqueId(HighestUsedUniqueIdsUnit.TUniqueIdName.uinJournalEntryOrigin);
				FAccountsDatabase.ExecuteStoredProc("InsertIntoJournalEntryOrigins", new object[] { Result, App, Descr });
			}
			return Result;
		}

		public int AddJournalEntryOriginIfNotExistsGetUniqueId([In] string AApplicationId, [In, DefaultParameterValue("")] string ADescription)
		{
			int Result = (int)ExecuteOnWorkerThread(new Func<string, string, int>(AddJournalEntryOriginIfNotExistsGetUniqueId_), AApplicationId, ADescription);
			return Result;
		}

		internal AccountsManagerInterfaceUnit.IJournalEntryOriginList GetJournalEntryOriginList_(AccountsManagerInterfaceUnit.IJournalEntryOriginQuery Query)
		{
			AccountsManagerInterfaceUnit.IJournalEntryOriginList Result;
			Result = new AMJournalEntryOriginUnit.TJournalEntryOriginList(this, Query, FAccountsDatabase);
			return Result;
		}

		public AccountsManagerInterfaceUnit.IJournalEntryOriginList GetJournalEntryOriginList(AccountsManagerInterfaceUnit.IJournalEntryOriginQuery Query)
		{
			AccountsManagerInterfaceUnit.IJournalEntryOriginList Result = (AccountsManagerInterfaceUnit.IJournalEntryOriginList)ExecuteOnWorkerThread(new Func<AccountsManagerInterfaceUnit.IJournalEntryOriginQuery, AccountsManagerInterfaceUnit.IJournalEntryOriginList>(GetJournalEntryOriginList_), Query);
			return Result;
		}

		/// <summary>
		/// Origins exist when two or more rows come back, or when a single row has a UniqueId other
		/// than 0. A lone row with UniqueId 0 counts as no origins.
		/// </summary>
		internal bool AnyJournalEntryOriginsExist_()
		{
			bool Result;
			System.Data.Common.DbDataReader AnyJournalEntryOriginsExistReader = FAccountsDatabase.InitDataReader(FAccountsDatabase.AmDb.SQL_SelectFromJournalEntryOrigins());
			try
			{
				if (AnyJournalEntryOriginsExistReader.Read())
				{
					int C1 = AnyJournalEntryOriginsExistReader.GetInt32(AnyJournalEntryOriginsExistReader.GetOrdinal("UniqueId"));
					if (AnyJournalEntryOriginsExistReader.Read())
					{
						Result = true;
					}
					else
					{
						Result = C1 != 0;
					}
				}
				else
				{
					Result = false;
				}
			}
			finally
			{
				AnyJournalEntryOriginsExistReader.Close();
				AnyJournalEntryOriginsExistReader.Dispose();
				AnyJournalEntryOriginsExistReader = null;
			}
			return Result;
		}

		public bool AnyJournalEntryOriginsExist()
		{
			bool Result = (bool)ExecuteOnWorkerThread(new Func<bool>(AnyJournalEntryOriginsExist_));
			return Result;
		}

		/// <summary>
		/// Copies the UniqueId that AJournalEntry has at this moment. A later change to that
		/// entry's id is not carried into the ledger entry.
		/// </summary>
		public AccountsManagerInterfaceUnit.ILedgerEntry NewLedgerEntry(AccountsManagerInterfaceUnit.IJournalEntry AJournalEntry)
		{
			AccountsManagerInterfaceUnit.ILedgerEntry Result;
			Result = new AMLedgerEntryUnit.TLedgerEntry(FAccountsDatabase, null, null);
			Result.JournalEntryUniqueId = AJournalEntry.UniqueId;
			return Result;
		}

		/// <summary>
		/// PeriodUniqueId defaults to -1 and is passed unchanged, with the database object, to the
		/// ledger entry's static AddOrModify.
		/// </summary>
		public void AddOrModifyLedgerEntry(AccountsManagerInterfaceUnit.ILedgerEntry ALedgerEntry, [DefaultParameterValue(-1)] int PeriodUniqueId)
		{
			FAccountsManagerWorkerThread.ExecuteType(typeof(AMLedgerEntryUnit.TLedgerEntry), "AddOrModify", new object[] { ALedgerEntry, FAccountsDatabase, PeriodUniqueId });
		}

		public void DeleteLedgerEntry(AccountsManagerInterfaceUnit.ILedgerEntry ALedgerEntry)
		{
			FAccountsManagerWorkerThread.ExecuteType(typeof(AMLedgerEntryUnit.TLedgerEntry), "Delete", new object[] { ALedgerEntry, FAccountsDatabase });
		}

		public AccountsManagerInterfaceUnit.ILedgerEntryQuery NewLedgerEntryQuery()
		{
			AccountsManagerInterfaceUnit.ILedgerEntryQuery Result;
			Result = new AMLedgerEntryUnit.TLedgerEntryQuery(GetDbType());
			return Result;
		}

		internal AccountsManagerInterfaceUnit.ILedgerEntryList GetLedgerEntryList_(AccountsManagerInterfaceUnit.ILedgerEntryQuery ALedgerEntryQuery)
		{
			AccountsManagerInterfaceUnit.ILedgerEntryList Result;
			Result = new AMLedgerEntryUnit.TLedgerEntryList(this, ALedgerEntryQuery, FAccountsDatabase);
			return Result;
		}

		public AccountsManagerInterfaceUnit.ILedgerEntryList GetLedgerEntryList(AccountsManagerInterfaceUnit.ILedgerEntryQuery ALedgerEntryQuery)
		{
			AccountsManagerInterfaceUnit.ILedgerEntryList Result = (AccountsManagerInterfaceUnit.ILedgerEntryList)ExecuteOnWorkerThread(new Func<AccountsManagerInterfaceUnit.ILedgerEntryQuery, AccountsManagerInterfaceUnit.ILedgerEntryList>(GetLedgerEntryList_), ALedgerEntryQuery);
			return Result;
		}

		internal AccountsManagerInterfaceUnit.ILedgerEntryList GetLedgerEntryListForJournal_(AccountsManagerInterfaceUnit.IJournal AJournal, int AFinancialYearUniqueId)
		{
			AccountsManagerInterfaceUnit.ILedgerEntryList Result;
			Result = new AMLedgerEntryUnit.TLedgerEntryList(this, AJournal, AFinancialYearUniqueId, FAccountsDatabase);
			return Result;
		}

		public AccountsManagerInterfaceUnit.ILedgerEntryList GetLedgerEntryListForJournal(AccountsManagerInterfaceUnit.IJournal AJournal, int AFinancialYearUniqueId)
		{
			AccountsManagerInterfaceUnit.ILedgerEntryList Result = (AccountsManagerInterfaceUnit.ILedgerEntryList)ExecuteOnWorkerThread(new Func<AccountsManagerInterfaceUnit.IJournal, int, AccountsManagerInterfaceUnit.ILedgerEntryList>(GetLedgerEntryListForJournal_), AJournal, AFinancialYearUniqueId);
			return Result;
		}

		/// <summary>
		/// Builds a two-dimensional variant array with one row per data row and three columns:
		/// column 0 an int, column 1 an amount as Currency, column 2 an int. AccountUniqueId -1
		/// picks the all-accounts procedures with one parameter, and any other value picks the
		/// per-account ones with two. No rows gives a Null variant rather than an empty array.
		/// </summary>
		[return: Borland.Vcl.Variant]
		internal object GetLedgerEntryInfoArray_(int AFinancialYearOrPeriodUniqueId, bool IsPeriodUniqueId, int AccountUniqueId)
		{
			object Result;
			string stmtStr;
			if (AccountUniqueId == -1)
			{
				if (IsPeriodUniqueId)
				{
					stmtStr = "SelectPeriodLedgerEntryInfo";
				}
				else
				{
					stmtStr = "SelectFYearLedgerEntryInfo";
				}
			}
			else
			{
				if (IsPeriodUniqueId)
				{
					stmtStr = "SelectPeriodLedgerEntryInfoAccount";
				}
				else
				{
					stmtStr = "SelectFYearLedgerEntryInfoAccount";
				}
			}
			System.Data.DataSet ledgerEntryInfoDataSet;
			if (AccountUniqueId == -1)
			{
				ledgerEntryInfoDataSet = FAccountsDatabase.InitStoredProcDataSet(stmtStr, new object[] { AFinancialYearOrPeriodUniqueId });
			}
			else
			{
				ledgerEntryInfoDataSet = FAccountsDatabase.InitStoredProcDataSet(stmtStr, new object[] { AFinancialYearOrPeriodUniqueId, AccountUniqueId });
			}
			try
			{
				if (ledgerEntryInfoDataSet.Tables[0].Rows.Count > 0)
				{
					// Bounds are given as a low and high value per dimension. Five rows give row
					// indices 0 to 4 and columns 0 to 2.
					Result = Variants.VarArrayCreate(new int[] { 0, ledgerEntryInfoDataSet.Tables[0].Rows.Count - 1, 0, 2 }, 12);
				}
				else
				{
					Result = Variants.Null();
				}
				for (int RowIndex = 0; RowIndex <= ledgerEntryInfoDataSet.Tables[0].Rows.Count - 1; RowIndex++)
				{
					System.Data.DataRow Row = ledgerEntryInfoDataSet.Tables[0].Rows[RowIndex];
					Borland.Vcl.VariantHelper.set_Items(Result, new int[] { RowIndex, 0 }, (int)Row[0]);
					// Column 1 is taken directly when it is decimal. For SQLite it may also be
					// double or long, and any other value goes through its text with StrToCurr.
					// Other database types cast it straight to Currency.
					if (Row[1] is decimal)
					{
						Borland.Vcl.VariantHelper.set_Items(Result, new int[] { RowIndex, 1 }, (decimal)Row[1]);
					}
					else
					{
						if (FAccountsDatabase.IsSQLiteDb())
						{
							if (Row[1] is double)
							{
								Borland.Vcl.VariantHelper.set_Items(Result, new int[] { RowIndex, 1 }, (Currency)(double)Row[1]);
							}
							else
							{
								if (Row[1] is long)
								{
									Borland.Vcl.VariantHelper.set_Items(Result, new int[] { RowIndex, 1 }, (Currency)(long)Row[1]);
								}
								else
								{
									Borland.Vcl.VariantHelper.set_Items(Result, new int[] { RowIndex, 1 }, SysUtils.StrToCurr(Row[1].ToString()));
								}
							}
						}
						else
						{
							Borland.Vcl.VariantHelper.set_Items(Result, new int[] { RowIndex, 1 }, (Currency)Row[1]);
						}
					}
					// For SQLite, column 2 goes through its text with StrToInt, which raises on
					// non-numeric text. Other database types cast it to int directly.
					if (FAccountsDatabase.IsSQLiteDb())
					{
						Borland.Vcl.VariantHelper.set_Items(Result, new int[] { RowIndex, 2 }, SysUtils.StrToInt(Row[2].ToString()));
					}
					else
					{
						Borland.Vcl.VariantHelper.set_Items(Result, new int[] { RowIndex, 2 }, (int)Row[2]);
					}
				}
			}
			finally
			{
				// The data set is disposed in finally, so a conversion error part way still
				// releases it.
				ledgerEntryInfoDataSet.Dispose();
			}
			return Result;
		}

		[return: Borland.Vcl.Variant]
		public object GetLedgerEntryInfoArray(int AFinancialYearOrPeriodUniqueId, bool IsPeriodUniqueId, [DefaultParameterValue(-1)] int AccountUniqueId)
		{
			object Result = ExecuteOnWorkerThread(new Func<int, bool, int, object>(GetLedgerEntryInfoArray_), AFinancialYearOrPeriodUniqueId, IsPeriodUniqueId, AccountUniqueId);
			return Result;
		}

		/// <summary>
		/// Parses the account interval, keeps each account whose id falls inside it, and joins
		/// their unique ids with commas before formatting the SQL template. For example, matches
		/// with unique ids 12 and 40 give "12,40,", trimmed to "12,40". A failed parse or no
		/// matching account returns the empty list created first, and the interval list is freed in
		/// finally on every path.
		/// </summary>
		internal AccountsManagerInterfaceUnit.ILedgerEntryList GetLedgerEntryListForAccountIds_(string aAccountInterval, [TDate] TDateTime aDateAsFrom, [TDate] TDateTime aDateUpTo, Borland.Vcl.TObjectList JournalMetaModels)
		{
			AccountsManagerInterfaceUnit.ILedgerEntryList Result = new AMLedgerEntryUnit.TLedgerEntryList(this);
			AccountIntervalUnit.TIntervalInfoList IntervalInfoList = new AccountIntervalUnit.TIntervalInfoList(true);
			try
			{
				if (IntervalInfoList.Parse(aAccountInterval, false))
				{
					AccountsManagerInterfaceUnit.IAccountList AccountList;
					string AccountIds = "";
					// Loads every account through the worker and tests each one against the
					// interval, so each call scans the full account list.
					AccountList = GetAccountList(NewAccountQuery());
					for (int Coi = 0, LastIndex = AccountList.Count - 1; Coi <= LastIndex; Coi++)
					{
						if (IntervalInfoList.ContainsAccount(AccountList[Coi].AccountId, true))
						{
							AccountIds += SysUtils.IntToStr(AccountList[Coi].UniqueId) + ",";
						}
					}
					if (AccountIds.Length > 0)
					{
						AccountIds = AccountIds.Remove(AccountIds.Length - 1, 1);
					}
					else
					{
						return Result;
					}
					string SQLTemplateToUse;
					// A non-null JournalMetaModels selects the meta template and is also passed to
					// the list.
					if (JournalMetaModels != null)
					{
						SQLTemplateToUse = FAccountsDatabase.AmDb.SQLTemplateMeta();
					}
					else
					{
						SQLTemplateToUse = FAccountsDatabase.AmDb.SQLTemplateDefault();
					}
					// Format fills in the from-date, the up-to-date and the id list in that order,
					// with each date converted for the current database type.
					string sSQL = SysUtils.Format(SQLTemplateToUse, new object[] { AccountsDbUnit.TAccountsDatabase.DateToSqlStr(GetDbType(), aDateAsFrom), AccountsDbUnit.TAccountsDatabase.DateToSqlStr(GetDbType(), aDateUpTo), AccountIds });
					Result = new AMLedgerEntryUnit.TLedgerEntryList(this, sSQL, FAccountsDatabase, JournalMetaModels);
				}
			}
			finally
			{
				IntervalInfoList.Free();
			}
			return Result;
		}

		public AccountsManagerInterfaceUnit.ILedgerEntryList GetLedgerEntryListForAccountIds(string aAccountInterval, [TDate] TDateTime aDateAsFrom, [TDate] TDateTime aDateUpTo, Borland.Vcl.TObjectList JournalMetaModels)
		{
			AccountsManagerInterfaceUnit.ILedgerEntryList Result = (AccountsManagerInterfaceUnit.ILedgerEntryList)ExecuteOnWorkerThread(new Func<string, TDateTime, TDateTime, Borland.Vcl.TObjectList, AccountsManagerInterfaceUnit.ILedgerEntryList>(GetLedgerEntryListForAccountIds_), aAccountInterval, aDateAsFrom, aDateUpTo, JournalMetaModels);
			return Result;
		}

		/// <summary>
		/// Built with no balance kind, field helper or reader, so the account starts empty, to be
		/// filled and then saved with AddOrModifyAccount.
		/// </summary>
		public AccountsManagerInterfaceUnit.IAccount NewAccount()
		{
			AccountsManagerInterfaceUnit.IAccount Result = null;
			Result = new AMAccountUnit.TAccount(FAccountsDatabase, AMBalanceUnit.TBalanceKind.bkNone, (AMBalanceUnit.TBalance.TFieldHelper)null, (System.Data.Common.DbDataReader)null);
			return Result;
		}

		public AccountsManagerInterfaceUnit.IAccountQuery NewAccountQuery()
		{
			AccountsManagerInterfaceUnit.IAccountQuery Result;
			Result = new AMAccountUnit.TAccountQuery(GetDbType());
			return Result;
		}

		public void AddOrModifyAccount(AccountsManagerInterfaceUnit.IAccount AAccount)
		{
			FAccountsManagerWorkerThread.ExecuteType(typeof(AMAccountUnit.TAccount), "AddOrModify", new object[] { AAccount, FAccountsDatabase });
		}

		public void DeleteAccount(AccountsManagerInterfaceUnit.IAccount AAccount)
		{
			ExecuteOnWorkerThread(new Action<AccountsManagerInterfaceUnit.IAccount>(DeleteAccount1_), AAccount);
		}

		public void DeleteAccount([In] string AAccountId)
		{
			ExecuteOnWorkerThread(new Action<string>(DeleteAccount2_), AAccountId);
		}

		internal void DeleteAccount1_(AccountsManagerInterfaceUnit.IAccount AAccount)
		{
			AMAccountUnit.TAccount.Delete(AAccount, FAccountsDatabase);
		}

		internal void DeleteAccount2_([In] string AAccountId)
		{
			AMAccountUnit.TAccount.Delete(AAccountId, FAccountsDatabase);
		}

		/// <summary>
		/// The cache path returns the cached instance itself, while the SQL path builds a new
		/// account from the first row. Null means not found on either path. The field helper is
		/// made from the reader before the first Read and freed in finally.
		/// </summary>
		internal AccountsManagerInterfaceUnit.IAccount GetAccount_([In] string AAccountId)
		{
			System.Data.Common.DbDataReader AccountReader;
			AMBalanceUnit.TBalance.TFieldHelper FieldHelper = null;
			AccountsManagerInterfaceUnit.IAccount Result;
			if (FAccountsDatabase.Cache.Active)
			{
				Result = FAccountsDatabase.Cache.Accounts.GetAccountById(AAccountId);
			}
			else
			{
				AccountReader = FAccountsDatabase.InitDataReader(FAccountsDatabase.AmDb.SQL_GetAccount_(), new object[] { AAccountId });
				try
				{
					FieldHelper = new AMBalanceUnit.TBalance.TFieldHelper(AccountReader);
					if (AccountReader.Read())
					{
						Result = new AMAccountUnit.TAccount(FAccountsDatabase, AMBalanceUnit.TBalanceKind.bkNone, FieldHelper, AccountReader);
					}
					else
					{
						Result = null;
					}
				}
				finally
				{
					AccountReader.Close();
					FieldHelper.Free();
					AccountReader.Dispose();
					AccountReader = null;
				}
			}
			return Result;
		}

		public AccountsManagerInterfaceUnit.IAccount GetAccount([In] string AAccountId)
		{
			AccountsManagerInterfaceUnit.IAccount Result = (AccountsManagerInterfaceUnit.IAccount)ExecuteOnWorkerThread(new Func<string, AccountsManagerInterfaceUnit.IAccount>(GetAccount_), AAccountId);
			return Result;
		}

		internal AccountsManagerInterfaceUnit.IAccountList GetAccountList_(AccountsManagerInterfaceUnit.IAccountQuery AAccountQuery)
		{
			AccountsManagerInterfaceUnit.IAccountList Result;
			Result = new AMAccountUnit.TAccountList(this, AAccountQuery, FAccountsDatabase);
			return Result;
		}

		public AccountsManagerInterfaceUnit.IAccountList GetAccountList(AccountsManagerInterfaceUnit.IAccountQuery AAccountQuery)
		{
			AccountsManagerInterfaceUnit.IAccountList Result = (AccountsManagerInterfaceUnit.IAccountList)ExecuteOnWorkerThread(new Func<AccountsManagerInterfaceUnit.IAccountQuery, AccountsManagerInterfaceUnit.IAccountList>(GetAccountList_), AAccountQuery);
			return Result;
		}

		/// <summary>
		/// The SQL path requires exactly one row, as JournalExists_ does. The cache path only needs
		/// the id to be found in the cache.
		/// </summary>
		internal bool AccountExists_([In] string AAccountId)
		{
			System.Data.Common.DbDataReader res;
			bool Result;
			if (FAccountsDatabase.Cache.Active)
			{
				Result = FAccountsDatabase.Cache.Accounts.GetAccountById(AAccountId) != null;
			}
			else
			{
				res = FAccountsDatabase.InitDataReader(FAccountsDatabase.AmDb.SQL_SelectFromAccounts(), new object[] { AAccountId });
				try
				{
					int IntResult;
					if (!res.Read() || res.Read())
					{
						IntResult = 0;
					}
					else
					{
						IntResult = 1;
					}
					Result = IntResult != 0;
				}
				finally
				{
					res.Close();
					res.Dispose();
					res = null;
				}
			}
			return Result;
		}

		public bool AccountExists([In] string AAccountId)
		{
			bool Result = (bool)ExecuteOnWorkerThread(new Func<string, bool>(AccountExists_), AAccountId);
			return Result;
		}

		/// <summary>
		/// The cache path counts the cached accounts, and the SQL path compares a count scalar with
		/// zero.
		/// </summary>
		internal bool AnyAccountsExist_()
		{
			bool Result;
			if (FAccountsDatabase.Cache.Active)
			{
				Result = FAccountsDatabase.Cache.Accounts.Count != 0;
			}
			else
			{
				Result = FAccountsDatabase.ExecuteIntScalar(FAccountsDatabase.AmDb.SQL_SelectCountFromAccounts()) != 0;
			}
			return Result;
		}

		public bool AnyAccountsExist()
		{
			bool Result = (bool)ExecuteOnWorkerThread(new Func<bool>(AnyAccountsExist_));
			return Result;
		}

		/// <summary>
		/// This check and the two below are static calls on the account type. They touch neither
		/// the database nor the worker.
		/// </summary>
		public bool AccountIdContainsValidCharacters([In] string AAccountId)
		{
			bool Result = AMAccountUnit.TAccount.AccountIdContainsValidCharacters(AAccountId, false);
			return Result;
		}

		public bool AccountIdHasValidLength([In] string AAccountId)
		{
			bool Result = AMAccountUnit.TAccount.AccountIdHasValidLength(AAccountId);
			return Result;
		}

		public bool AccountIdIsValid([In] string AAccountId)
		{
			bool Result = AMAccountUnit.TAccount.AccountIdIsValid(AAccountId, false);
			return Result;
		}

		public AccountsManagerInterfaceUnit.IAccountingObject NewAccountingObject()
		{
			AccountsManagerInterfaceUnit.IAccountingObject Result = null;
			Result = new AMAccountingObjectUnit.TAccountingObject(FAccountsDatabase, (System.Data.Common.DbDataReader)null);
			return Result;
		}

		public void AddOrModifyAccountingObject(AccountsManagerInterfaceUnit.IAccountingObject AAccountingObject)
		{
			FAccountsManagerWorkerThread.ExecuteType(typeof(AMAccountingObjectUnit.TAccountingObject), "AddOrModify", new object[] { AAccountingObject, FAccountsDatabase });
		}

		public void DeleteAccountingObject(AccountsManagerInterfaceUnit.IAccountingObject AAccountingObject)
		{
			ExecuteOnWorkerThread(new Action<AccountsManagerInterfaceUnit.IAccountingObject>(DeleteAccountingObject1_), AAccountingObject);
		}

		public void DeleteAccountingObject([In] string AObjectId, [In] string AObjectTypeId)
		{
			ExecuteOnWorkerThread(new Action<string, string>(DeleteAccountingObject2_), AObjectId, AObjectTypeId);
		}

		/// <summary>
		/// A UniqueId of -1 means nothing is deleted and nobody is notified. The notifier set is a
		/// bitmask with one bit per list type, built as 1 &lt;&lt; ordinal; an ordinal of 3 would
		/// give the mask 8.
		/// </summary>
		internal void DeleteAccountingObject1_(AccountsManagerInterfaceUnit.IAccountingObject AAccountingObject)
		{
			if (AAccountingObject.UniqueId != -1)
			{
				FAccountsDatabase.ExecuteNonQueryCommand("DELETE FROM AccountingObjects WHERE UniqueId = ?;", new object[] { AAccountingObject.UniqueId });
				FAccountsDatabase.NotifyChange((AccountsManagerInterfaceUnit.TAMNotifierInterfaceTypeSet)(1 << (int)AccountsManagerInterfaceUnit.TAMNotifierInterfaceType.anitAccountingObjectList), AccountsManagerInterfaceUnit.TAMNotifyEvent.ottDeleted);
			}
		}

		/// <summary>
		/// Deletes by object id and type id and notifies observers even when no row matched.
		/// </summary>
		internal void DeleteAccountingObject2_([In] string AObjectId, [In] string AObjectTypeId)
		{
			FAccountsDatabase.ExecuteNonQueryCommand(FAccountsDatabase.AmDb.SQL_DeleteAccountingObject2(), new object[] { AObjectId, AObjectTypeId });
			FAccountsDatabase.NotifyChange((AccountsManagerInterfaceUnit.TAMNotifierInterfaceTypeSet)(1 << (int)AccountsManagerInterfaceUnit.TAMNotifierInterfaceType.anitAccountingObjectList), AccountsManagerInterfaceUnit.TAMNotifyEvent.ottDeleted);
		}

		/// <summary>
		/// The type id is first resolved to a type without throwing, and an unknown type gives
		/// null. AGetException is checked only after that, so an unknown type and an unknown object
		/// raise the same message.
		/// </summary>
		internal AccountsManagerInterfaceUnit.IAccountingObject GetAccountingObject_([In] string AObjectId, [In] string AObjectTypeId, bool AGetException)
		{
			AccountsManagerInterfaceUnit.IAccountingObject Result;
			var Obj = GetAccountingObjectTypeByObjectTypeId(AObjectTypeId, false);
			if (Obj != null)
			{
				Result = AMAccountingObjectUnit.TAccountingObject.GetAccountingObjectByObjectIdAndObjectTypeUniqueId(this, AObjectId, Obj.UniqueId, FAccountsDatabase);
			}
			else
			{
				Result = null;
			}
			if ((Result == null) && AGetException)
			{
				throw new Exception("Accounting object doesn't exist.");
			}
			return Result;
		}

		public AccountsManagerInterfaceUnit.IAccountingObject GetAccountingObject([In] string AObjectId, [In] string AObjectTypeId, [DefaultParameterValue(false)] bool AGetException)
		{
			AccountsManagerInterfaceUnit.IAccountingObject Result = (AccountsManagerInterfaceUnit.IAccountingObject)ExecuteOnWorkerThread(new Func<string, string, bool, AccountsManagerInterfaceUnit.IAccountingObject>(GetAccountingObject_), AObjectId, AObjectTypeId, AGetException);
			return Result;
		}

		public AccountsManagerInterfaceUnit.IAccountingObjectQuery NewAccountingObjectQuery()
		{
			AccountsManagerInterfaceUnit.IAccountingObjectQuery Result;
			Result = new AMAccountingObjectUnit.TAccountingObjectQuery(GetDbType());
			return Result;
		}

		internal AccountsManagerInterfaceUnit.IAccountingObjectList GetAccountingObjectList_(AccountsManagerInterfaceUnit.IAccountingObjectQuery Query)
		{
			AccountsManagerInterfaceUnit.IAccountingObjectList Result;
			Result = new AMAccountingObjectUnit.TAccountingObjectList(this, Query, FAccountsDatabase);
			return Result;
		}

		public AccountsManagerInterfaceUnit.IAccountingObjectList GetAccountingObjectList(AccountsManagerInterfaceUnit.IAccountingObjectQuery Query)
		{
			AccountsManagerInterfaceUnit.IAccountingObjectList Result = (AccountsManagerInterfaceUnit.IAccountingObjectList)ExecuteOnWorkerThread(new Func<AccountsManagerInterfaceUnit.IAccountingObjectQuery, AccountsManagerInterfaceUnit.IAccountingObjectList>(GetAccountingObjectList_), Query);
			return Result;
		}

		internal bool AnyAccountingObjectsExist_()
		{
			bool Result;
			if (FAccountsDatabase.Cache.Active)
			{
				Result = FAccountsDatabase.Cache.AccountingObjects.Count != 0;
			}
			else
			{
				// Falls back to SQL only when the cache is inactive, and counts a non-NULL first
				// column as a row.
				Result = !IsTableEmpty(FAccountsDatabase.AmDb.SQL_AnyAccountingObjectsExist_());
			}
			return Result;
		}

		public bool AnyAccountingObjectsExist()
		{
			bool Result = (bool)ExecuteOnWorkerThread(new Func<bool>(AnyAccountingObjectsExist_));
			return Result;
		}

		public AccountsManagerInterfaceUnit.IAccountingObjectType NewAccountingObjectType()
		{
			AccountsManagerInterfaceUnit.IAccountingObjectType Result = null;
			Result = new AMAccountingObjectTypeUnit.TAccountingObjectType(FAccountsDatabase, (System.Data.Common.DbDataReader)null);
			return Result;
		}

		public void AddOrModifyAccountingObjectType(AccountsManagerInterfaceUnit.IAccountingObjectType AAccountingObjectType)
		{
			FAccountsManagerWorkerThread.ExecuteType(typeof(AMAccountingObjectTypeUnit.TAccountingObjectType), "AddOrModify", new object[] { AAccountingObjectType, FAccountsDatabase });
		}

		public void DeleteAccountingObjectType(AccountsManagerInterfaceUnit.IAccountingObjectType AAccountingObjectType)
		{
			ExecuteOnWorkerThread(new Action<AccountsManagerInterfaceUnit.IAccountingObjectType>(DeleteAccountingObjectType1_), AAccountingObjectType);
		}

		public void DeleteAccountingObjectType([In] string AObjectTypeId)
		{
			ExecuteOnWorkerThread(new Action<string>(DeleteAccountingObjectType2_), AObjectTypeId);
		}

		/// <summary>
		/// A UniqueId of -1 again marks an unstored type. The notification carries the type itself,
		/// while the delete by id sends only the list set.
		/// </summary>
		internal void DeleteAccountingObjectType1_(AccountsManagerInterfaceUnit.IAccountingObjectType AAccountingObjectType)
		{
			if (AAccountingObjectType.UniqueId != -1)
			{
				FAccountsDatabase.ExecuteNonQueryCommand(FAccountsDatabase.AmDb.SQL_DeleteAccountingObjectType1(), new object[] { AAccountingObjectType.UniqueId });
				FAccountsDatabase.NotifyChange(AAccountingObjectType, AccountsManagerInterfaceUnit.TAMNotifyEvent.ottDeleted, AccountsManagerInterfaceUnit.TAMNotifierInterfaceType.anitAccountingObjectTypeList);
			}
		}

		internal void DeleteAccountingObjectType2_([In] string AObjectTypeId)
		{
			FAccountsDatabase.ExecuteNonQueryCommand(FAccountsDatabase.AmDb.SQL_DeleteAccountingObjectType2(), new object[] { AObjectTypeId });
			FAccountsDatabase.NotifyChange((AccountsManagerInterfaceUnit.TAMNotifierInterfaceTypeSet)(1 << (int)AccountsManagerInterfaceUnit.TAMNotifierInterfaceType.anitAccountingObjectTypeList), AccountsManagerInterfaceUnit.TAMNotifyEvent.ottDeleted);
		}

		/// <summary>
		/// True only for exactly one matching row, the same rule as JournalExists_.
		/// </summary>
		internal bool AccountingObjectTypeExists_([In] string AAccountingObjectTypeId)
		{
			System.Data.Common.DbDataReader AccountingObjectTypeExists;
			bool Result;
			{
				AccountingObjectTypeExists = FAccountsDatabase.InitDataReader(FAccountsDatabase.AmDb.SQL_AccountingObjectTypeExists(), new object[] { AAccountingObjectTypeId });
				try
				{
					int IntResult;
					if (!AccountingObjectTypeExists.Read() || AccountingObjectTypeExists.Read())
					{
						IntResult = 0;
					}
					else
					{
						IntResult = 1;
					}
					Result = IntResult != 0;
				}
				finally
				{
					AccountingObjectTypeExists.Close();
					AccountingObjectTypeExists.Dispose();
					AccountingObjectTypeExists = null;
				}
			}
			return Result;
		}

		public bool AccountingObjectTypeExists([In] string AAccountingObjectTypeId)
		{
			bool Result = (bool)ExecuteOnWorkerThread(new Func<string, bool>(AccountingObjectTypeExists_), AAccountingObjectTypeId);
			return Result;
		}

		public AccountsManagerInterfaceUnit.IAccountingObjectTypeQuery NewAccountingObjectTypeQuery()
		{
			AccountsManagerInterfaceUnit.IAccountingObjectTypeQuery Result;
			Result = new AMAccountingObjectTypeUnit.TAccountingObjectTypeQuery(GetDbType());
			return Result;
		}

		internal AccountsManagerInterfaceUnit.IAccountingObjectTypeList GetAccountingObjectTypeList_(AccountsManagerInterfaceUnit.IAccountingObjectTypeQuery Query)
		{
			AccountsManagerInterfaceUnit.IAccountingObjectTypeList Result;
			Result = new AMAccountingObjectTypeUnit.TAccountingObjectTypeList(this, Query, FAccountsDatabase);
			return Result;
		}

		public AccountsManagerInterfaceUnit.IAccountingObjectTypeList GetAccountingObjectTypeList(AccountsManagerInterfaceUnit.IAccountingObjectTypeQuery Query)
		{
			AccountsManagerInterfaceUnit.IAccountingObjectTypeList Result = (AccountsManagerInterfaceUnit.IAccountingObjectTypeList)ExecuteOnWorkerThread(new Func<AccountsManagerInterfaceUnit.IAccountingObjectTypeQuery, AccountsManagerInterfaceUnit.IAccountingObjectTypeList>(GetAccountingObjectTypeList_), Query);
			return Result;
		}

		/// <summary>
		/// Throws with the id in the message only when asked. The public default is false, so
		/// callers get null unless they pass true.
		/// </summary>
		internal AccountsManagerInterfaceUnit.IAccountingObjectType GetAccountingObjectTypeByObjectTypeId_([In] string AObjectTypeId, bool AGetException)
		{
			AccountsManagerInterfaceUnit.IAccountingObjectType Result = AMAccountingObjectTypeUnit.TAccountingObjectType.GetAccountingObjectTypeByObjectTypeId(this, AObjectTypeId, FAccountsDatabase);
			if ((Result == null) && AGetException)
			{
				throw new Exception("Accounting object type id doesn't exist: " + AObjectTypeId);
			}
			return Result;
		}

		public AccountsManagerInterfaceUnit.IAccountingObjectType GetAccountingObjectTypeByObjectTypeId([In] string AObjectTypeId, [DefaultParameterValue(false)] bool AGetException)
		{
			AccountsManagerInterfaceUnit.IAccountingObjectType Result = (AccountsManagerInterfaceUnit.IAccountingObjectType)ExecuteOnWorkerThread(new Func<string, bool, AccountsManagerInterfaceUnit.IAccountingObjectType>(GetAccountingObjectTypeByObjectTypeId_), AObjectTypeId, AGetException);
			return Result;
		}

		internal bool AnyAccountingObjectTypesExist_()
		{
			bool Result;
			if (FAccountsDatabase.Cache.Active)
			{
				Result = FAccountsDatabase.Cache.AccountingObjectTypes.Count != 0;
			}
			else
			{
				Result = FAccountsDatabase.ExecuteIntScalar(FAccountsDatabase.AmDb.SQL_AnyAccountingObjectTypesExist_()) != 0;
			}
			return Result;
		}

		public bool AnyAccountingObjectTypesExist()
		{
			bool Result = (bool)ExecuteOnWorkerThread(new Func<bool>(AnyAccountingObjectTypesExist_));
			return Result;
		}

		public AccountsManagerInterfaceUnit.IExportLedgerEntriesQuery NewExportLedgerEntriesQuery()
		{
			AccountsManagerInterfaceUnit.IExportLedgerEntriesQuery Result;
			Result = new ExportLedgerEntriesUnit.TExportLedgerEntriesQuery(GetDbType());
			return Result;
		}

		internal AccountsManagerInterfaceUnit.IExportLedgerEntries GetExportLedgerEntries_(AccountsManagerInterfaceUnit.IExportLedgerEntriesQuery Query)
		{
			AccountsManagerInterfaceUnit.IExportLedgerEntries Result;
			// The export object receives the worker as well as the database object.
			Result = new ExportLedgerEntriesUnit.TExportLedgerEntries(Query, FAccountsDatabase, FAccountsManagerWorkerThread);
			return Result;
		}

		/// <summary>
		/// Raises FConnectionCounter before building the export and lowers it again only if
		/// building fails. On success the counter stays raised until ConnectionEnd is called, and
		/// while it is above zero PreWrite aborts autosaves.
		/// </summary>
		public AccountsManagerInterfaceUnit.IExportLedgerEntries GetExportLedgerEntries(AccountsManagerInterfaceUnit.IExportLedgerEntriesQuery Query)
		{
			AccountsManagerInterfaceUnit.IExportLedgerEntries Result;
			ConnectionStart();
			try
			{
				Result = (AccountsManagerInterfaceUnit.IExportLedgerEntries)ExecuteOnWorkerThread(new Func<AccountsManagerInterfaceUnit.IExportLedgerEntriesQuery, AccountsManagerInterfaceUnit.IExportLedgerEntries>(GetExportLedgerEntries_), Query);
			}
			catch (Exception)
			{
				ConnectionEnd();
				throw;
			}
			return Result;
		}

		internal AccountsManagerInterfaceUnit.IAccountListReport GetAccountListReport_(AccountsManagerInterfaceUnit.IAccountListReportQuery Query)
		{
			AccountsManagerInterfaceUnit.IAccountListReport Result;
			Result = new AccountListReportUnit.TAccountListReport(Query, FAccountsDatabase, FAccountsManagerWorkerThread);
			return Result;
		}

		/// <summary>
		/// Same counter handling as GetExportLedgerEntries. On success the caller owes one
		/// ConnectionEnd.
		/// </summary>
		public AccountsManagerInterfaceUnit.IAccountListReport GetAccountListReport(AccountsManagerInterfaceUnit.IAccountListReportQuery Query)
		{
			AccountsManagerInterfaceUnit.IAccountListReport Result;
			ConnectionStart();
			try
			{
				Result = (AccountsManagerInterfaceUnit.IAccountListReport)ExecuteOnWorkerThread(new Func<AccountsManagerInterfaceUnit.IAccountListReportQuery, AccountsManagerInterfaceUnit.IAccountListReport>(GetAccountListReport_), Query);
			}
			catch (Exception)
			{
				ConnectionEnd();
				throw;
			}
			return Result;
		}

		public AccountsManagerInterfaceUnit.IAccountListReportQuery NewAccountListReportQuery()
		{
			AccountsManagerInterfaceUnit.IAccountListReportQuery Result;
			Result = new AccountListReportUnit.TAccountListReportQuery();
			return Result;
		}

		public void AddFinancialYearAccountInfo(int AFinancialYearUniqueId, int AAccountUniqueId, int ASRUCode1, int ASRUCode2, int ASRUCode3)
		{
		}

		/// <summary>
		/// Clones the extended table description for LedgerEntryObjectAssociations, passes it with
		/// the insert, and drops the clone straight after.
		/// </summary>
		internal void AddLedgerEntryObjectAssociation_(int ALedgerEntryUniqueId, int AAccountingObjectUniqueId)
		{
			AMExtendedTableInfoUnit.IAMExtendedTableInfo LedgerEntryObjectAssociationsExtendedTableInfo = FAccountsDatabase.ExtendedTableList.CloneTableInfo("LedgerEntryObjectAssociations", null);
			FAccountsDatabase.ExecuteStoredProc("InsertIntoLedgerEntryObjectAssociations", new object[] { ALedgerEntryUniqueId, AAccountingObjectUniqueId }, LedgerEntryObjectAssociationsExtendedTableInfo);
			LedgerEntryObjectAssociationsExtendedTableInfo = null;
		}

		public void AddLedgerEntryObjectAssociation(int ALedgerEntryUniqueId, int AAccountingObjectUniqueId)
		{
			ExecuteOnWorkerThread(new Action<int, int>(AddLedgerEntryObjectAssociation_), ALedgerEntryUniqueId, AAccountingObjectUniqueId);
		}

		/// <summary>
		/// The ids go to the constructor. The balance is stored only by
		/// AddOrModifyAccountingObjectBalance.
		/// </summary>
		public AccountsManagerInterfaceUnit.IAccountingObjectBalance NewAccountingObjectBalance(int FinancialYearUniqueId, int AccountUniqueId, int AccountingObjectUniqueId)
		{
			AccountsManagerInterfaceUnit.IAccountingObjectBalance Result = null;
			Result = new AMAccountingObjectBalanceUnit.TAccountingObjectBalance(FAccountsDatabase, FinancialYearUniqueId, AccountUniqueId, AccountingObjectUniqueId);
			return Result;
		}

		public AccountsManagerInterfaceUnit.IBalanceQuery NewBalanceQuery()
		{
			AccountsManagerInterfaceUnit.IBalanceQuery Result = null;
			Result = new AMBalanceUnit.TBalanceQuery();
			return Result;
		}

		public AccountsManagerInterfaceUnit.IAccountingObjectBalanceQuery NewAccountingObjectBalanceQuery()
		{
			AccountsManagerInterfaceUnit.IAccountingObjectBalanceQuery Result = null;
			Result = new AMAccountingObjectBalanceUnit.TAccountingObjectBalanceQuery();
			return Result;
		}

		public void AddOrModifyBalance(AccountsManagerInterfaceUnit.IBalance Balance)
		{
			FAccountsManagerWorkerThread.ExecuteType(typeof(AMBalanceUnit.TBalance), "AddOrModify", new object[] { Balance, FAccountsDatabase });
		}

		public void AddOrModifyAccountingObjectBalance(AccountsManagerInterfaceUnit.IAccountingObjectBalance Balance)
		{
			FAccountsManagerWorkerThread.ExecuteType(typeof(AMAccountingObjectBalanceUnit.TAccountingObjectBalance), "AddOrModify", new object[] { Balance, FAccountsDatabase });
		}

		internal AccountsManagerInterfaceUnit.IBalanceList GetBalanceList_(AccountsManagerInterfaceUnit.IBalanceQuery Query)
		{
			AccountsManagerInterfaceUnit.IBalanceList Result;
			Result = new AMBalanceUnit.TBalanceList(Query, FAccountsDatabase);
			return Result;
		}

		public AccountsManagerInterfaceUnit.IBalanceList GetBalanceList(AccountsManagerInterfaceUnit.IBalanceQuery Query)
		{
			AccountsManagerInterfaceUnit.IBalanceList Result = (AccountsManagerInterfaceUnit.IBalanceList)ExecuteOnWorkerThread(new Func<AccountsManagerInterfaceUnit.IBalanceQuery, AccountsManagerInterfaceUnit.IBalanceList>(GetBalanceList_), Query);
			return Result;
		}

		internal AccountsManagerInterfaceUnit.IAccountingObjectBalanceList GetAccountingObjectBalanceList_(AccountsManagerInterfaceUnit.IAccountingObjectBalanceQuery Query)
		{
			AccountsManagerInterfaceUnit.IAccountingObjectBalanceList Result;
			Result = new AMAccountingObjectBalanceUnit.TAccountingObjectBalanceList(Query, FAccountsDatabase);
			return Result;
		}

		public AccountsManagerInterfaceUnit.IAccountingObjectBalanceList GetAccountingObjectBalanceList(AccountsManagerInterfaceUnit.IAccountingObjectBalanceQuery Query)
		{
			AccountsManagerInterfaceUnit.IAccountingObjectBalanceList Result = (AccountsManagerInterfaceUnit.IAccountingObjectBalanceList)ExecuteOnWorkerThread(new Func<AccountsManagerInterfaceUnit.IAccountingObjectBalanceQuery, AccountsManagerInterfaceUnit.IAccountingObjectBalanceList>(GetAccountingObjectBalanceList_), Query);
			return Result;
		}

		public bool AnyBalancesExist([DefaultParameterValue(true)] bool IncludeOpeningBalance)
		{
			// -1 stands for all financial years.
			bool Result = AnyBalancesExist(-1, IncludeOpeningBalance);
			return Result;
		}

		/// <summary>
		/// A year id of -1 runs the unconditioned SQL with no parameters. Any other id runs the
		/// year-conditioned SQL with the id as its only parameter.
		/// </summary>
		private bool IsTableEmptyFY([In] string sSQL, [In] string sSQL_FY_COND, int AFinancialYearUniqueId)
		{
			bool Result;
			if (AFinancialYearUniqueId != -1)
			{
				Result = IsTableEmpty(sSQL_FY_COND, AFinancialYearUniqueId);
			}
			else
			{
				Result = IsTableEmpty(sSQL);
			}
			return Result;
		}

		/// <summary>
		/// The cache path is taken when the cache is active and either all years are asked for or
		/// the year is cached. There a balance counts when its opening (if included), debit, credit
		/// or unknown amount is non-zero. Otherwise the SQL path checks, in order, opening balances
		/// (if included), ledgers, the unknown-ledger queries and accounting-object balances,
		/// stopping at the first one that is not empty. An active cache that lacks the year falls
		/// through to SQL.
		/// </summary>
		internal bool AnyBalancesExist_(int AFinancialYearUniqueId, bool IncludeOpeningBalance)
		{
			bool Result;
			if (FAccountsDatabase.Cache.Active)
			{
				if ((AFinancialYearUniqueId == -1) || FAccountsDatabase.Cache.FinancialYearCached(AFinancialYearUniqueId))
				{
					Result = FAccountsDatabase.Cache.Balances.Count != 0;
					if (Result)
					{
						Result = false;
						for (int i = 0; i <= FAccountsDatabase.Cache.Balances.Count - 1; i++)
						{
							var Balance = FAccountsDatabase.Cache.Balances[i];
							if ((AFinancialYearUniqueId == -1) || (Balance.FinancialYearUniqueId == AFinancialYearUniqueId))
							{
								if ((IncludeOpeningBalance && (Balance.Opening != 0)) || (Balance.LedgerEntriesDebit != 0) || (Balance.LedgerEntriesCredit != 0) || (Balance.UnknownLedgerEntries != 0))
								{
									Result = true;
									break;
								}
							}
						}
					}
					// When the cached balances show nothing, accounting-object balances are still
					// checked through SQL before returning.
					if (!Result)
					{
						Result = !IsTableEmptyFY(FAccountsDatabase.AmDb.SQL_AccountingObjectBalances(), FAccountsDatabase.AmDb.SQL_AccountingObjectBalances_FY_Cond(), AFinancialYearUniqueId);
					}
					return Result;
				}
			}
			if (IncludeOpeningBalance)
			{
				Result = !IsTableEmptyFY(FAccountsDatabase.AmDb.SQL_OpeningBalance(), FAccountsDatabase.AmDb.SQL_OpeningBalance_FY_Cond(), AFinancialYearUniqueId);
			}
			else
			{
				Result = false;
			}
			if (!Result)
			{
				Result = !IsTableEmptyFY(FAccountsDatabase.AmDb.SQL_SelectFromLedgers(), FAccountsDatabase.AmDb.SQL_SelectFromLedgers_FY_Cond(), AFinancialYearUniqueId);
			}
			if (!Result)
			{
				// Each index from 1 to 18 selects one query from AmDb. The loop stops at the first
				// query that returns a non-NULL row.
				for (int i = 1; i <= 18; i++)
				{
					Result = !IsTableEmptyFY(FAccountsDatabase.AmDb.SQL_UnknownLedgersFromBalances(i), FAccountsDatabase.AmDb.SQL_UnknownLedgersFromBalances_FY_Cond(i), AFinancialYearUniqueId);
					if (Result)
					{
						break;
					}
				}
			}
			if (!Result)
			{
				Result = !IsTableEmptyFY(FAccountsDatabase.AmDb.SQL_AccountingObjectBalances(), FAccountsDatabase.AmDb.SQL_AccountingObjectBalances_FY_Cond(), AFinancialYearUniqueId);
			}
			return Result;
		}

		public bool AnyBalancesExist(int AFinancialYearUniqueId, [DefaultParameterValue(true)] bool IncludeOpeningBalance)
		{
			bool Result = (bool)ExecuteOnWorkerThread(new Func<int, bool, bool>(AnyBalancesExist_), AFinancialYearUniqueId, IncludeOpeningBalance);
			return Result;
		}

		/// <summary>
		/// The cache path looks for a cached balance of this year with a non-zero closing. The SQL
		/// path runs the year-balance query with the year id.
		/// </summary>
		internal bool AnyNonZeroFinancialYearClosingBalancesExist_(int AFinancialYearUniqueId)
		{
			AccountsManagerInterfaceUnit.IBalance Balance;
			bool Result;
			if (FAccountsDatabase.Cache.Active)
			{
				if ((AFinancialYearUniqueId == -1) || FAccountsDatabase.Cache.FinancialYearCached(AFinancialYearUniqueId))
				{
					Result = FAccountsDatabase.Cache.Balances.Count != 0;
					if (Result)
					{
						Result = false;
						for (int i = 0; i <= FAccountsDatabase.Cache.Balances.Count - 1; i++)
						{
							Balance = FAccountsDatabase.Cache.Balances[i];
							if ((Balance.FinancialYearUniqueId == AFinancialYearUniqueId) && (Balance.Closing != 0))
							{
								Result = true;
								break;
							}
						}
					}
					return Result;
				}
			}
			Result = !IsTableEmpty(FAccountsDatabase.AmDb.SQL_FYBalances(), AFinancialYearUniqueId);
			return Result;
		}

		public bool AnyNonZeroFinancialYearClosingBalancesExist(int AFinancialYearUniqueId)
		{
			bool Result = (bool)ExecuteOnWorkerThread(new Func<int, bool>(AnyNonZeroFinancialYearClosingBalancesExist_), AFinancialYearUniqueId);
			return Result;
		}

		/// <summary>
		/// Takes the first year with exactly these begin and end dates and no match gives false.
		/// The critical section is held across both the lookup and the balance check.
		/// </summary>
		public bool AnyNonZeroFinancialYearClosingBalancesExist([TDate] TDateTime ABeginDate, [TDate] TDateTime AEndDate)
		{
			bool Result;
			EnterCriticalSection();
			try
			{
				AccountsManagerInterfaceUnit.IFinancialYearList ZFinancialYearList;
				AccountsManagerInterfaceUnit.IFinancialYearQuery ZFinancialYearQuery = NewFinancialYearQuery();
				ZFinancialYearQuery.BeginDate = ABeginDate;
				ZFinancialYearQuery.EndDate = AEndDate;
				ZFinancialYearList = GetFinancialYearList(ZFinancialYearQuery);
				if (ZFinancialYearList.Count != 0)
				{
					Result = AnyNonZeroFinancialYearClosingBalancesExist(ZFinancialYearList[0].UniqueId);
				}
				else
				{
					Result = false;
				}
			}
			finally
			{
				LeaveCriticalSection();
			}
			return Result;
		}

		/// <summary>
		/// The cached path checks the cached balances of the requested year, or of all years for
		/// -1, both the year-level and the per-period unknown entries.
		/// </summary>
		internal bool AnyUnknownLedgerEntriesBalancesExist_(int AFinancialYearUniqueId)
		{
			bool Result;
			AccountsManagerInterfaceUnit.IBalance Balance;
			if (FAccountsDatabase.Cache.Active)
			{
				if ((AFinancialYearUniqueId == -1) || FAccountsDatabase.Cache.FinancialYearCached(AFinancialYearUniqueId))
				{
					Result = FAccountsDatabase.Cache.Balances.Count != 0;
					if (Result)
					{
						Result = false;
						for (int i = 0; i <= FAccountsDatabase.Cache.Balances.Count - 1; i++)
						{
							Balance = FAccountsDatabase.Cache.Balances[i];
							if ((AFinancialYearUniqueId != -1) && (Balance.FinancialYearUniqueId != AFinancialYearUniqueId))
							{
								continue;
							}
							if (Balance.UnknownLedgerEntries != 0)
							{
								Result = true;
								break;
							}
							// Result is overwritten for each period, so after this loop it is true
							// only if the loop stopped on a non-zero period. The check below then
							// ends the outer scan.
							for (int c = 0; c <= Balance.NumberOfPeriods - 1; c++)
							{
								Result = Balance[c].UnknownLedgerEntries != 0;
								if (Result)
								{
									break;
								}
							}
							if (Result)
							{
								break;
							}
						}
					}
					return Result;
				}
			}
			// Taken when the cache is inactive or the year is not cached. The year id is passed as
			// is, including -1.
			Result = !IsTableEmpty(FAccountsDatabase.AmDb.SQL_SelectUnknownFromBalances(), AFinancialYearUniqueId);
			return Result;
		}

		public bool AnyUnknownLedgerEntriesBalancesExist(int AFinancialYearUniqueId)
		{
			bool Result = (bool)ExecuteOnWorkerThread(new Func<int, bool>(AnyUnknownLedgerEntriesBalancesExist_), AFinancialYearUniqueId);
			return Result;
		}

		/// <summary>
		/// A cached balance is returned as a copy made by CreateCopy, so the caller never holds the
		/// cached instance. A balance not in the cache falls back to the query, which must return
		/// exactly one balance or the result is null.
		/// </summary>
		public AccountsManagerInterfaceUnit.IBalance GetFinancialYearBalance(int AAccountUniqueId, int AFinancialYearUniqueId)
		{
			AccountsManagerInterfaceUnit.IBalance Result;
			EnterCriticalSection();
			try
			{
				AccountsManagerInterfaceUnit.IBalanceList BalanceList;
				AccountsManagerInterfaceUnit.IBalanceQuery Query;
				if (FAccountsDatabase.Cache.Active)
				{
					AccountsManagerInterfaceUnit.IBalance ZBalance = FAccountsDatabase.Cache.Balances.GetFinancialYearBalance(AAccountUniqueId, AFinancialYearUniqueId);
					if (ZBalance != null)
					{
						// This early return still releases the critical section through the
						// finally below.
						Result = (AccountsManagerInterfaceUnit.IBalance)AMBalanceUnit.TBalance.GetInstance(ZBalance).CreateCopy();
						return Result;
					}
				}
				Query = NewBalanceQuery();
				Query.AccountUniqueId = AAccountUniqueId;
				Query.FinancialYearUniqueId = AFinancialYearUniqueId;
				BalanceList = GetBalanceList(Query);
				if (BalanceList.Count == 1)
				{
					Result = BalanceList[0];
				}
				else
				{
					Result = null;
				}
			}
			finally
			{
				LeaveCriticalSection();
			}
			return Result;
		}

		/// <summary>
		/// Reads one balance row for the year and account. aOpening gets OpeningBalance, and
		/// aClosing gets that opening plus the Closing column, so 100 and 25 give an opening of 100
		/// and a closing of 125. With no row, both ref values keep what they held.
		/// </summary>
		private void ReadBalance(ref Currency aOpening, ref Currency aClosing, [In] AccountsManagerInterfaceUnit.IAccount aAccount, int aYearUniqueId)
		{
			System.Data.Common.DbDataReader BalanceReader = FAccountsDatabase.InitDataReader(FAccountsDatabase.AmDb.SQL_Balance(aYearUniqueId, aAccount.UniqueId));
			try
			{
				if (BalanceReader.Read())
				{
					aOpening = (Currency)BalanceReader.GetDecimal(BalanceReader.GetOrdinal("OpeningBalance"));
					aClosing = aOpening + (Currency)BalanceReader.GetDecimal(BalanceReader.GetOrdinal("Closing"));
				}
			}
			finally
			{
				BalanceReader.Close();
				BalanceReader.Dispose();
				BalanceReader = null;
			}
		}

		/// <summary>
		/// Outputs start empty and zero, and Result starts false. True means the account was found,
		/// and on the cache path also that its balance for this year is cached.
		/// </summary>
		internal bool GetBalanceOpeningClosing_(int aThisFinancialYearUniqueId, int aPrevFinancialYearUniqueId, string aAccountId, out string AccountName, out Currency Opening, out Currency Closing)
		{
			System.Data.Common.DbDataReader AccountReader;
			bool Result = false;
			AccountName = "";
			Opening = (Currency)0;
			Closing = (Currency)0;
			AMBalanceUnit.TBalance.TFieldHelper FieldHelper;
			AccountsManagerInterfaceUnit.IAccount Account;
			AccountsManagerInterfaceUnit.IBalance Balance;
			Currency PreviousOpening = default(Currency);
			if (FAccountsDatabase.Cache.Active)
			{
				Account = FAccountsDatabase.Cache.Accounts.GetAccountById(aAccountId);
				if (Account != null)
				{
					AccountName = Account.AccountName;
					Balance = FAccountsDatabase.Cache.Balances.GetFinancialYearBalance(Account.UniqueId, aThisFinancialYearUniqueId);
					if (Balance != null)
					{
						Closing = Balance.Closing;
						// On the cache path, the closing comes from the cached year balance and
						// the opening from GetOpeningOrLastYearsClosing, given both year ids.
						Opening = AMUtilitiesUnit.TAMUtilities.GetOpeningOrLastYearsClosing(Account, aThisFinancialYearUniqueId, aPrevFinancialYearUniqueId, false);
						Result = true;
					}
				}
			}
			else
			{
				AccountReader = FAccountsDatabase.InitDataReader(FAccountsDatabase.AmDb.SQL_GetAccount_(), new object[] { aAccountId });
				try
				{
					if (AccountReader.Read())
					{
						// The field helper is created only when a row exists and is freed right
						// after the account is built.
						FieldHelper = new AMBalanceUnit.TBalance.TFieldHelper(AccountReader);
						Account = new AMAccountUnit.TAccount(FAccountsDatabase, AMBalanceUnit.TBalanceKind.bkNone, FieldHelper, AccountReader);
						FieldHelper.Free();
					}
					else
					{
						Account = null;
					}
				}
				finally
				{
					AccountReader.Close();
					AccountReader.Dispose();
					AccountReader = null;
				}
				if (Account != null)
				{
					AccountName = Account.AccountName;
					// AccountType 0 takes both values from this year's row. Any other type takes
					// the closing from this year and the opening as the previous year's closing,
					// with PreviousOpening absorbing the unused openings. For example, a previous
					// year with opening 100 and 20 more gives Opening 120; this year's opening 120
					// and 30 more gives Closing 150.
					if (Account.AccountType == 0)
					{
						ReadBalance(ref Opening, ref Closing, Account, aThisFinancialYearUniqueId);
					}
					else
					{
						ReadBalance(ref PreviousOpening, ref Closing, Account, aThisFinancialYearUniqueId);
						ReadBalance(ref PreviousOpening, ref Opening, Account, aPrevFinancialYearUniqueId);
					}
					Result = true;
				}
			}
			return Result;
		}

		/// <summary>
		/// The values travel to the worker inside a helper object and come back through its
		/// properties. If the call throws, the out values stay empty and zero.
		/// </summary>
		public bool GetBalanceOpeningClosing(int aThisFinancialYearUniqueId, int aPrevFinancialYearUniqueId, string aAccountId, out string AccountName, out Currency Opening, out Currency Closing)
		{
			bool Result;
			AccountName = "";
			Opening = (Currency)0;
			Closing = (Currency)0;
			var GetBalanceOpeningClosingHelper = new TGetBalanceOpeningClosingHelper(this, aThisFinancialYearUniqueId, aPrevFinancialYearUniqueId, aAccountId, AccountName, Opening, Closing);
			try
			{
				Result = (bool)FAccountsManagerWorkerThread.ExecuteDelegate(new AccountsDbUnit.TCallDB(GetBalanceOpeningClosingHelper.GetBalanceOpeningClosing), null);
				AccountName = GetBalanceOpeningClosingHelper.AccountName;
				Opening = GetBalanceOpeningClosingHelper.Opening;
				Closing = GetBalanceOpeningClosingHelper.Closing;
			}
			finally
			{
				GetBalanceOpeningClosingHelper.Free();
			}
			return Result;
		}

		public AccountsManagerInterfaceUnit.IPeriodBalanceQuery NewPeriodBalanceQuery()
		{
			AccountsManagerInterfaceUnit.IPeriodBalanceQuery Result;
			Result = new AMPeriodBalanceUnit.TPeriodBalanceQuery();
			return Result;
		}

		internal AccountsManagerInterfaceUnit.IPeriodBalanceList GetPeriodBalanceList_(AccountsManagerInterfaceUnit.IPeriodBalanceQuery Query)
		{
			AccountsManagerInterfaceUnit.IPeriodBalanceList Result;
			Result = new AMPeriodBalanceUnit.TPeriodBalanceList(Query, FAccountsDatabase);
			return Result;
		}

		public AccountsManagerInterfaceUnit.IPeriodBalanceList GetPeriodBalanceList(AccountsManagerInterfaceUnit.IPeriodBalanceQuery Query)
		{
			AccountsManagerInterfaceUnit.IPeriodBalanceList Result = (AccountsManagerInterfaceUnit.IPeriodBalanceList)ExecuteOnWorkerThread(new Func<AccountsManagerInterfaceUnit.IPeriodBalanceQuery, AccountsManagerInterfaceUnit.IPeriodBalanceList>(GetPeriodBalanceList_), Query);
			return Result;
		}

		internal string GetDatabaseVersion_()
		{
			string Result = FAccountsDatabase.GetDataBaseVersion();
			return Result;
		}

		public string GetDatabaseVersion()
		{
			string Result = (string)ExecuteOnWorkerThread(new Func<string>(GetDatabaseVersion_));
			return Result;
		}

		/// <summary>
		/// The metadata getters and setters hold the critical section around GetMetaData, which
		/// takes it again itself.
		/// </summary>
		public string GetChartOfAccountsType()
		{
			string Result;
			EnterCriticalSection();
			try
			{
				Result = GetMetaData().ChartOfAccountsType;
			}
			finally
			{
				LeaveCriticalSection();
			}
			return Result;
		}

		public void SetChartOfAccountsType([In] string AChartOfAccountsType)
		{
			EnterCriticalSection();
			try
			{
				GetMetaData().ChartOfAccountsType = AChartOfAccountsType;
			}
			finally
			{
				LeaveCriticalSection();
			}
		}

		public string GetUsedCurrency()
		{
			string Result;
			EnterCriticalSection();
			try
			{
				Result = GetMetaData().UsedCurrency;
			}
			finally
			{
				LeaveCriticalSection();
			}
			return Result;
		}

		public void SetUsedCurrency([In] string AUsedCurrency)
		{
			EnterCriticalSection();
			try
			{
				GetMetaData().UsedCurrency = AUsedCurrency;
			}
			finally
			{
				LeaveCriticalSection();
			}
		}

		public bool GetAllowNonNumericAccountId()
		{
			bool Result = FAllowNonNumericAccountId;
			return Result;
		}

		public void SetAllowNonNumericAccountId([In] bool AAllowNonNumericAccountId)
		{
			FAllowNonNumericAccountId = AAllowNonNumericAccountId;
		}

		/// <summary>
		/// Not sent to the worker. It returns the database object's metadata under the critical
		/// section.
		/// </summary>
		public AccountsManagerInterfaceUnit.IXMLMiscDataType GetMetaData()
		{
			AccountsManagerInterfaceUnit.IXMLMiscDataType Result;
			EnterCriticalSection();
			try
			{
				Result = FAccountsDatabase.GetMetaData();
			}
			finally
			{
				LeaveCriticalSection();
			}
			return Result;
		}

		/// <summary>
		/// Observer calls run on the calling thread under the critical section rather than on the
		/// worker.
		/// </summary>
		public void RegisterObserver([Borland.Delphi.IInterface] object AObserver)
		{
			EnterCriticalSection();
			try
			{
				FAMNotifier.RegisterObserver(AObserver);
			}
			finally
			{
				LeaveCriticalSection();
			}
		}

		public void UnregisterObserver([Borland.Delphi.IInterface] object AObserver)
		{
			EnterCriticalSection();
			try
			{
				FAMNotifier.UnregisterObserver(AObserver);
			}
			finally
			{
				LeaveCriticalSection();
			}
		}

		/// <summary>
		/// In this class, StopObservers is always paired with a StartObservers placed in a finally,
		/// around whole-file changes and year replacement.
		/// </summary>
		public void StopObservers()
		{
			EnterCriticalSection();
			try
			{
				FAMNotifier.StopObservers(this);
			}
			finally
			{
				LeaveCriticalSection();
			}
		}

		public void StartObservers()
		{
			EnterCriticalSection();
			try
			{
				FAMNotifier.StartObservers(this);
			}
			finally
			{
				LeaveCriticalSection();
			}
		}

		public void AddObservingInterfaceSet([Borland.Delphi.IInterface] object aInterface, AccountsManagerInterfaceUnit.TAMNotifierInterfaceTypeSet aAMNotifierInterfaceTypeSet)
		{
			EnterCriticalSection();
			try
			{
				FAMNotifier.AddObservingInterfaceSet(aInterface, aAMNotifierInterfaceTypeSet);
			}
			finally
			{
				LeaveCriticalSection();
			}
		}

		public void RemoveObservingInterfaceSet([Borland.Delphi.IInterface] object aInterface, AccountsManagerInterfaceUnit.TAMNotifierInterfaceTypeSet aAMNotifierInterfaceTypeSet)
		{
			EnterCriticalSection();
			try
			{
				FAMNotifier.RemoveObservingInterfaceSet(aInterface, aAMNotifierInterfaceTypeSet);
			}
			finally
			{
				LeaveCriticalSection();
			}
		}

		/// <summary>
		/// The critical section taken here is held for the whole transaction. It is released only
		/// by CommitTrans or RollbackTrans, or here if starting the transaction fails, so each
		/// successful BeginTrans needs exactly one commit or rollback.
		/// </summary>
		public void BeginTrans()
		{
			EnterCriticalSection();
			try
			{
				FAccountsDatabase.BeginTrans();
			}
			catch (Exception)
			{
				LeaveCriticalSection();
				throw;
			}
		}

		/// <summary>
		/// Releases the critical section even when the commit throws, balancing the enter in
		/// BeginTrans.
		/// </summary>
		public void CommitTrans()
		{
			try
			{
				FAccountsDatabase.Commit();
			}
			finally
			{
				LeaveCriticalSection();
			}
		}

		/// <summary>
		/// Releases the critical section even when the rollback throws, balancing the enter in
		/// BeginTrans.
		/// </summary>
		public void RollbackTrans()
		{
			try
			{
				FAccountsDatabase.RollbackTrans();
			}
			finally
			{
				LeaveCriticalSection();
			}
		}

		public bool InTransaction()
		{
			// Asks the database object directly, without the worker and without the critical
			// section.
			bool Result = FAccountsDatabase.InTransaction();
			return Result;
		}

		public void Test()
		{
		}

		public void Test2()
		{
		}

		internal void DeleteSomeConstraintsAndIndexes_()
		{
			FAccountsDatabase.AmDb.DeleteSomeConstraintsAndIndexes();
		}

		internal void CreateSomeConstraintsAndIndexes_()
		{
			FAccountsDatabase.AmDb.CreateSomeConstraintsAndIndexes();
		}

		public void DeleteSomeConstraintsAndIndexes()
		{
			ExecuteOnWorkerThread(new Action(DeleteSomeConstraintsAndIndexes_));
		}

		public void CreateSomeConstraintsAndIndexes()
		{
			ExecuteOnWorkerThread(new Action(CreateSomeConstraintsAndIndexes_));
		}

		public AccountsManagerInterfaceUnit.TConvertAccountsManagerDB GetConvertAccountsManagerDB()
		{
			AccountsManagerInterfaceUnit.TConvertAccountsManagerDB Result = FOnConvertAccountsManagerDB;
			return Result;
		}

		public void SetConvertAccountsManagerDB(AccountsManagerInterfaceUnit.TConvertAccountsManagerDB aConvertAccountsManagerDB)
		{
			FOnConvertAccountsManagerDB = aConvertAccountsManagerDB;
		}

		/// <summary>
		/// Runs any callback with aData on the worker and returns whatever it returns. No critical
		/// section is taken here.
		/// </summary>
		public object ExecuteDelegate([In] AccountsDbUnit.TCallDB aProc, object aData)
		{
			object Result = FAccountsManagerWorkerThread.ExecuteDelegate(aProc, aData);
			return Result;
		}

		/// <summary>
		/// Stops observers, runs the repair, marks the notifier dirty and restarts observers. The
		/// utility object is freed only after observers restart, and the dirty mark is skipped if
		/// the repair throws.
		/// </summary>
		internal AccountsManagerInterfaceUnit.IRepairDbResult RepairAMDatabase_()
		{
			AMDbUtilsUnit.TDbUtils AAMDbUtils = new AMDbUtilsUnit.TDbUtils(this, FAccountsDatabase.LocaleID, FAccountsDatabase.GetExtendedFileName);
			StopObservers();
			try
			{
				AccountsManagerInterfaceUnit.IRepairDbResult Result = AAMDbUtils.RepairAMDatabase();
				FAMNotifier.SetIsDirty();
				return Result;
			}
			finally
			{
				StartObservers();
				AAMDbUtils.Free();
			}
		}

		public AccountsManagerInterfaceUnit.IRepairDbResult RepairAMDatabase()
		{
			AccountsManagerInterfaceUnit.IRepairDbResult Result = (AccountsManagerInterfaceUnit.IRepairDbResult)ExecuteOnWorkerThread(new Func<AccountsManagerInterfaceUnit.IRepairDbResult>(RepairAMDatabase_));
			return Result;
		}

		/// <summary>
		/// Sets the compact-on-save flag and also compacts at once. Before Init both steps are
		/// skipped. This runs on the calling thread.
		/// </summary>
		public void CompactDatabase()
		{
			SetDoCompactDatabaseOnSave(true);
			if (FAccountsDatabase != null)
			{
				FAccountsDatabase.CompactDatabase();
			}
		}

		public uint GetLocaleId()
		{
			uint Result;
			EnterCriticalSection();
			try
			{
				Result = FAccountsDatabase.LocaleID;
			}
			finally
			{
				LeaveCriticalSection();
			}
			return Result;
		}

		public bool GetDoCompactDatabaseOnSave()
		{
			// False before Init, when there is no database object to ask.
			bool Result = false;
			if (FAccountsDatabase != null)
			{
				Result = FAccountsDatabase.DoCompactDatabase;
			}
			return Result;
		}

		public void SetDoCompactDatabaseOnSave(bool aValue)
		{
			if (FAccountsDatabase != null)
			{
				FAccountsDatabase.DoCompactDatabase = aValue;
			}
		}

		/// <summary>
		/// Copies the database file, closed for the copy, to a new temp file and returns its name.
		/// The database is reopened only if it was open. A failed copy raises the last OS error
		/// after the finally has reopened the database.
		/// </summary>
		internal string CreateBackup_()
		{
			bool WasOpen = FAccountsDatabase.IsOpen();
			if (WasOpen)
			{
				FAccountsDatabase.CloseDatabase();
			}
			string BackupFilename;
			try
			{
				BackupFilename = CyveviaSystemUtils.TFileUtils.GetTempFileName();
				if (Windows.CopyFile(FAccountsDatabase.DbPath, BackupFilename, false) == false)
				{
					SysUtils.RaiseLastOSError();
				}
			}
			finally
			{
				if (WasOpen)
				{
					FAccountsDatabase.OpenDatabase(false, FAccountsDatabase.DbPath);
				}
			}
			return BackupFilename;
		}

		public string CreateBackup()
		{
			string Result = (string)ExecuteOnWorkerThread(new Func<string>(CreateBackup_));
			return Result;
		}

		/// <summary>
		/// Opens the backup file as the database in place of the old path, and closes it again if
		/// the database was closed on entry. The old file is then deleted, and any error from that
		/// delete is ignored.
		/// </summary>
		internal void RestoreBackup_(string aBackupFilename)
		{
			bool WasOpen = FAccountsDatabase.IsOpen();
			if (WasOpen)
			{
				FAccountsDatabase.CloseDatabase();
			}
			string OldDbPath = FAccountsDatabase.DbPath;
			FAccountsDatabase.OpenDatabase(false, aBackupFilename);
			if (!WasOpen)
			{
				FAccountsDatabase.CloseDatabase();
			}
			try
			{
				SysUtils.DeleteFile(OldDbPath);
			}
			catch (Exception)
			{
			}
		}

		public void RestoreBackup(string aBackupFilename)
		{
			ExecuteOnWorkerThread(new Action<string>(RestoreBackup_), aBackupFilename);
		}

		public void DbEvent(AMConstantsUnit.TAmDbEvent ADbEvent)
		{
			// Passes the event straight to AmDb on the calling thread.
			FAccountsDatabase.AmDb.AmDbEvent(ADbEvent);
		}

		internal bool PreviousYearBalancesChanged_([In] string PreviousYearDb, [TDate] TDateTime ABeginDate, [TDate] TDateTime AEndDate)
		{
			bool Result = FAccountsDatabase.PreviousYearBalancesChanged(PreviousYearDb, ABeginDate, AEndDate);
			return Result;
		}

		internal bool PreviousYearBalancesChanged([In] string PreviousYearDb, [TDate] TDateTime ABeginDate, [TDate] TDateTime AEndDate)
		{
			bool Result = (bool)ExecuteOnWorkerThread(new Func<string, TDateTime, TDateTime, bool>(PreviousYearBalancesChanged_), PreviousYearDb, ABeginDate, AEndDate);
			return Result;
		}

		bool AccountsManagerInterfaceUnit.IAccountsManager.PreviousYearBalancesChanged(string PreviousYearDb, TDateTime ABeginDate, TDateTime AEndDate)
		{
			// The explicit interface member forwards to the internal method, which runs on the
			// worker.
			return PreviousYearBalancesChanged(PreviousYearDb, ABeginDate, AEndDate);
		}

		/// <summary>
		/// Closes an open database, compacting it first unless an autosave is running, and may
		/// prepare an export conversion. It then copies the file to a temp file and returns a file
		/// stream on that copy. The database reopens only if it had been open, and when it was
		/// closed on entry FSQLiteString keeps its earlier value.
		/// </summary>
		internal Borland.Vcl.TStream WriteFirst_(StorageTypes.TWriteSettings aSettings)
		{
			Borland.Vcl.TStream Result;
			uint StopWatchStart = Windows.GetTickCount();
			bool ReOpen;
			if (FAccountsDatabase.IsOpen())
			{
				if (!aSettings.AutoSaveInProgress)
				{
					FAccountsDatabase.CompactDatabase();
				}
				FAccountsDatabase.CloseDatabase();
				bool ZDoConvertFileTypes_MdbSQLite;
				// Conversion runs only for SQLite databases whose settings carry a CoBExport
				// attribute that parses as true; an absent or unparsable attribute counts as
				// false. The password is removed for the conversion and set again afterwards.
				if (FAccountsDatabase.IsSQLiteDb() && SysUtils.TryStrToBool(aSettings.get_Attribute("CoBExport"), out ZDoConvertFileTypes_MdbSQLite, false) && (ZDoConvertFileTypes_MdbSQLite != false))
				{
					SQLiteAmDbUnit.TSQLiteAmDb.RemovePassword(FAccountsDatabase.DbPath);
					FSQLiteString = ConvertMdbToSQLiteUnit.TConvertMdbToSQLiteHelper.ConvertSQLiteToMdbAsync(FAccountsDatabase.DbPath, "accounts");
					SQLiteAmDbUnit.TSQLiteAmDb.SetPassword(FAccountsDatabase.DbPath);
				}
				else
				{
					FSQLiteString = "";
				}
				ReOpen = true;
			}
			else
			{
				ReOpen = false;
			}
			try
			{
				// The returned stream reads the temp copy rather than the live file, so the
				// database can be reopened in the finally below while the stream is still in use.
				string TmpFilename = CyveviaSystemUtils.TFileUtils.GetTempFileName();
				if (Windows.CopyFile(FAccountsDatabase.DbPath, TmpFilename, false) == false)
				{
					SysUtils.RaiseLastOSError();
				}
				Result = new StorageFileStreamUnit.TStorageFileStream(TmpFilename, (ushort)0, true);
			}
			finally
			{
				if (ReOpen)
				{
					FAccountsDatabase.OpenDatabase(false, FAccountsDatabase.DbPath);
				}
			}
			// Elapsed milliseconds. Unsigned subtraction still gives the right span if the tick
			// count wrapped. An autosave that took more than 1000 ms sends an analytics event
			// carrying that figure.
			StopWatchStart = Windows.GetTickCount() - StopWatchStart;
			if ((StopWatchStart > 1000) && aSettings.AutoSaveInProgress)
			{
				CyveviaAnalyticsUnit.ICyveviaAnalyticSingleEvent ZAnalyticsSingleEvent = CyveviaAnalyticsUnit.TCyveviaAnalytics.CreateSingleEvent("dev_autostore_accountsmanager");
				ZAnalyticsSingleEvent.Info.FreeText1 = SysUtils.IntToStr((long)StopWatchStart);
				ZAnalyticsSingleEvent.Send();
			}
			return Result;
		}

		internal Borland.Vcl.TStream WriteFirst(StorageTypes.TWriteSettings aSettings)
		{
			Borland.Vcl.TStream Result = (Borland.Vcl.TStream)ExecuteOnWorkerThread(new Func<StorageTypes.TWriteSettings, Borland.Vcl.TStream>(WriteFirst_), aSettings);
			return Result;
		}

		internal Borland.Vcl.TStream WriteNext(StorageTypes.TWriteSettings aSettings)
		{
			// The database is handed over as the single stream from WriteFirst, so no further
			// stream follows.
			Borland.Vcl.TStream Result = null;
			return Result;
		}

		/// <summary>
		/// Writes the locale id, and for SQLite a true flag plus SQLiteUrl when WriteFirst_ left a
		/// value. Nothing is written before Init.
		/// </summary>
		internal virtual void WriteToIndex(Borland.Vcl.IXMLNode aNode, StorageTypes.TWriteSettings aSettings)
		{
			if (FAccountsDatabase != null)
			{
				aNode.AddChild("LCID", -1).SetNodeValue(SysUtils.IntToStr((long)FAccountsDatabase.LocaleID));
				if (FAccountsDatabase.DbType == AMConstantsUnit.TAMDbType.adtSQLite)
				{
					aNode.AddChild("SQLite", -1).SetNodeValue(true);
					if ((FSQLiteString != null) && (FSQLiteString != ""))
					{
						aNode.AddChild("SQLiteUrl", -1).SetNodeValue(FSQLiteString);
					}
				}
			}
		}

		/// <summary>
		/// Only autosaves are aborted while a report or export connection is counted. Other writes
		/// go ahead.
		/// </summary>
		internal void PreWrite(StorageTypes.IWriteManager aWriteManager)
		{
			if (aWriteManager.GetSettings().AutoSaveInProgress && (FConnectionCounter > 0))
			{
				throw new Exception("Autostore aborted. ConnectionCounter > 0.");
			}
		}

		internal void PostWrite(StorageTypes.IWriteManager aWriteManager)
		{
		}

		/// <summary>
		/// Only the notifier and the worker are created here. Init must follow before any member
		/// that touches the database.
		/// </summary>
		public TAccountsManager()
		{
			FAccountsDatabase = null;
			FAMNotifier = new AMNotifierUnit.TAMNotifier();
			FAllowNonNumericAccountId = false;
			FAccountsManagerWorkerThread = new AccountsManagerWorkerThreadUnit.TAccountsManagerWorkerThread();
		}
		
		/// <summary>
		/// The path is read before the database object is freed so the file can still be deleted
		/// afterwards. Observers hear of the destruction before the database closes. CloseDB runs
		/// on the worker, so the worker is freed last.
		/// </summary>
		public void Dispose()
		{
			string DbPath;
			if (FAccountsDatabase != null)
			{
				DbPath = FAccountsDatabase.DbPath;
			}
			else
			{
				DbPath = "";
			}
			FAMNotifier.NotifyDestroying(this);
			CloseDB();
			FAccountsDatabase.Free();
			FAMNotifier.Free();
			if (DeleteDBFileOnDestroy && (DbPath != ""))
			{
				SysUtils.DeleteFile(DbPath);
			}
			FAccountsManagerWorkerThread.Free();
		}

		public void Init([In] string AFileName, bool ACreateDb, uint ALocaleId, AMConstantsUnit.TAMDbType aDBType, [In, DefaultParameterValue("")] string AExtendedDbDescriptionFile, [DefaultParameterValue(false)] bool ResetDbInProgress)
		{
			// Defaults are no extended description file and no reset. The whole setup runs in
			// Init_ on the worker.
			ExecuteOnWorkerThread(new Action<string, bool, uint, AMConstantsUnit.TAMDbType, string, bool>(Init_), AFileName, ACreateDb, ALocaleId, aDBType, AExtendedDbDescriptionFile, ResetDbInProgress);
		}

		/// <summary>
		/// The new manager opens or creates AFileName with this manager's locale, database type and
		/// extended description file. Only these settings carry over here, and ResetDbInProgress is
		/// false.
		/// </summary>
		public AccountsManagerInterfaceUnit.IAccountsManager CreateNewAMCloneSettings([In] string AFileName, bool ACreateDb)
		{
			AccountsManagerInterfaceUnit.IAccountsManager Result;
			AccountsManagerInterfaceUnit.IAccountsManager NewAccountsManagerInterface = new TAccountsManager();
			NewAccountsManagerInterface.Init(AFileName, ACreateDb, FAccountsDatabase.LocaleID, FAccountsDatabase.DbType, FAccountsDatabase.GetExtendedFileName, false);
			Result = NewAccountsManagerInterface;
			return Result;
		}

		/// <summary>
		/// The database is closed, the other file is copied over the current one, and the database
		/// is reopened even if the copy failed. Observers are paused and marked dirty; the source
		/// file is deleted afterwards when requested, but only after a successful copy.
		/// </summary>
		public bool SwitchAMDatabase([In] string DatabasePath, bool DeleteDbAfterSwitch)
		{
			bool Result;
			EnterCriticalSection();
			try
			{
				Result = false;
				int ErrorCode;
				string ErrorMessage;
				bool Copied = false;
				// A nonexistent source throws before observers stop or the database closes, so
				// nothing has changed yet.
				if (!SysUtils.FileExists(DatabasePath))
				{
					throw new Exception(SysUtils.Format("TAccountsManager.SwitchAMDatabase: Database not found %s.", new object[] { DatabasePath }));
				}
				StopObservers();
				try
				{
					CloseDB();
					try
					{
						// GetDatabaseFilename takes the critical section again while this method
						// already holds it. On failure, the OS error text is added to the message.
						if (Windows.CopyFile(DatabasePath, GetDatabaseFilename(), false) == false)
						{
							ErrorCode = (int)Windows.GetLastError();
							ErrorMessage = SysUtils.SysErrorMessage(ErrorCode);
							throw new Exception(SysUtils.Format("TAccountsManager.SwitchAMDatabase: Failed copy new database to current database !\r\nSource= %s\r\nDestination= %s\r\n\r\nErrormessage: %s", new object[] { DatabasePath, GetDatabaseFilename(), ErrorMessage }));
						}
						Copied = true;
					}
					finally
					{
						OpenDB();
					}
				}
				finally
				{
					if (FAMNotifier != null)
					{
						FAMNotifier.SetIsDirty();
					}
					StartObservers();
					if (DeleteDbAfterSwitch && Copied)
					{
						SysUtils.DeleteFile(DatabasePath);
					}
				}
				// Reached only when no step threw. Otherwise the exception propagates after every
				// finally has run, including the reopen and the observer restart.
				Result = true;
			}
			finally
			{
				LeaveCriticalSection();
			}
			return Result;
		}

		/// <summary>
		/// On success the critical section stays held while the cache is open, and CloseCache or
		/// ClearCache releases it. It is released here only if opening fails.
		/// </summary>
		public void OpenCache(AccountsManagerInterfaceUnit.IFinancialYearList FinancialYears)
		{
			EnterCriticalSection();
			try
			{
				FAccountsDatabase.Cache.OpenCache(FinancialYears);
			}
			catch (Exception)
			{
				LeaveCriticalSection();
				throw;
			}
		}

		/// <summary>
		/// Releases the critical section that OpenCache took, even when there is no database object
		/// or cache to close.
		/// </summary>
		public void CloseCache()
		{
			try
			{
				if ((FAccountsDatabase != null) && (FAccountsDatabase.Cache != null))
				{
					FAccountsDatabase.Cache.CloseCache();
				}
			}
			finally
			{
				LeaveCriticalSection();
			}
		}

		/// <summary>
		/// Also releases the critical section, as CloseCache does, so it too must follow an
		/// OpenCache.
		/// </summary>
		public void ClearCache()
		{
			try
			{
				if ((FAccountsDatabase != null) && (FAccountsDatabase.Cache != null))
				{
					FAccountsDatabase.Cache.ClearCache();
				}
			}
			finally
			{
				LeaveCriticalSection();
			}
		}

		public string GetDatabaseFilename()
		{
			string Result;
			EnterCriticalSection();
			try
			{
				// Empty before Init, when there is no database object.
				if (FAccountsDatabase != null)
				{
					Result = FAccountsDatabase.DbPath;
				}
				else
				{
					Result = "";
				}
			}
			finally
			{
				LeaveCriticalSection();
			}
			return Result;
		}

		/// <summary>
		/// True when any balance (openings included), journal entry, account, accounting object or
		/// accounting object type exists. The checks run in that order and stop at the first hit.
		/// </summary>
		public bool ContainsOtherAccountsInfoThanYearsAndPeriods()
		{
			bool Result;
			EnterCriticalSection();
			try
			{
				int IntResult;
				if (!AnyBalancesExist(true) && !AnyJournalEntriesExist() && !AnyAccountsExist() && !AnyAccountingObjectsExist() && !AnyAccountingObjectTypesExist())
				{
					IntResult = 0;
				}
				else
				{
					IntResult = 1;
				}
				Result = IntResult != 0;
			}
			finally
			{
				LeaveCriticalSection();
			}
			return Result;
		}

		/// <summary>
		/// Takes the first year with exactly these dates. The result is true when that year has any
		/// balance (openings included) or any journal entry, and false when no such year exists.
		/// </summary>
		public bool FinancialYearContainsAccountsInfo([TDate] TDateTime ABeginDate, [TDate] TDateTime AEndDate)
		{
			bool Result;
			EnterCriticalSection();
			try
			{
				AccountsManagerInterfaceUnit.IFinancialYearQuery ZFinancialYearQuery = NewFinancialYearQuery();
				ZFinancialYearQuery.BeginDate = ABeginDate;
				ZFinancialYearQuery.EndDate = AEndDate;
				AccountsManagerInterfaceUnit.IFinancialYearList ZFinancialYearList = GetFinancialYearList(ZFinancialYearQuery);
				if (ZFinancialYearList.Count != 0)
				{
					int IntResult;
					if (!AnyBalancesExist(ZFinancialYearList[0].UniqueId, true) && !AnyJournalEntriesExist(ZFinancialYearList[0].UniqueId))
					{
						IntResult = 0;
					}
					else
					{
						IntResult = 1;
					}
					Result = IntResult != 0;
				}
				else
				{
					Result = false;
				}
			}
			finally
			{
				LeaveCriticalSection();
			}
			return Result;
		}

		/// <summary>
		/// Like FinancialYearContainsAccountsInfo, but balances count only through their unknown
		/// ledger-entry amounts, so openings alone do not make it true.
		/// </summary>
		public bool FinancialYearContainsMoreThanAutocreatedAccountsInfo([TDate] TDateTime ABeginDate, [TDate] TDateTime AEndDate)
		{
			bool Result;
			EnterCriticalSection();
			try
			{
				AccountsManagerInterfaceUnit.IFinancialYearQuery ZFinancialYearQuery = NewFinancialYearQuery();
				ZFinancialYearQuery.BeginDate = ABeginDate;
				ZFinancialYearQuery.EndDate = AEndDate;
				AccountsManagerInterfaceUnit.IFinancialYearList ZFinancialYearList = GetFinancialYearList(ZFinancialYearQuery);
				if (ZFinancialYearList.Count != 0)
				{
					int IntResult;
					if (!AnyUnknownLedgerEntriesBalancesExist(ZFinancialYearList[0].UniqueId) && !AnyJournalEntriesExist(ZFinancialYearList[0].UniqueId))
					{
						IntResult = 0;
					}
					else
					{
						IntResult = 1;
					}
					Result = IntResult != 0;
				}
				else
				{
					Result = false;
				}
			}
			finally
			{
				LeaveCriticalSection();
			}
			return Result;
		}

		public void CancelBatch()
		{
		}

		public void BatchUpdateModeOn()
		{
		}

		public void BatchUpdateModeOff()
		{
		}

		public void UpdateBatch()
		{
		}

		/// <summary>
		/// Uses interlocked operations. Every ConnectionStart needs a matching ConnectionEnd, or
		/// PreWrite keeps aborting autosaves.
		/// </summary>
		public void ConnectionStart()
		{
			SysUtils.InterlockedIncrement(ref FConnectionCounter);
		}

		public void ConnectionEnd()
		{
			SysUtils.InterlockedDecrement(ref FConnectionCounter);
		}

		/// <summary>
		/// Uses the worker's critical section, so the locks taken in this class and the worker
		/// share one object.
		/// </summary>
		public void EnterCriticalSection()
		{
			FAccountsManagerWorkerThread.EnterCritalSection();
		}

		public void LeaveCriticalSection()
		{
			FAccountsManagerWorkerThread.LeaveCriticalSection();
		}

		/// <summary>
		/// Throws before Init because the database object is still null. The query factories above
		/// depend on it.
		/// </summary>
		internal AMConstantsUnit.TAMDbType GetDbType()
		{
			AMConstantsUnit.TAMDbType Result = FAccountsDatabase.DbType;
			return Result;
		}

		AMConstantsUnit.TAMDbType AccountsManagerInterfaceUnit.IAccountsManager.GetDbType()
		{
			return GetDbType();
		}

		[return: Borland.Delphi.IInterface]
		internal object GetAccountsManager()
		{
			object Result = this;
			return Result;
		}

		/// <summary>
		/// Counts as empty when no row is returned or when the first column of the first row is
		/// NULL. An aggregate query that returns a single NULL row therefore also counts as empty.
		/// The reader is closed and disposed in finally.
		/// </summary>
		internal bool IsTableEmpty([In] string SQL, [In] params object[] Parameters)
		{
			var Q = FAccountsDatabase.InitDataReader(SQL, Parameters);
			try
			{
				var HasRows = Q.HasRows;
				var Result = !Q.Read() || Q.IsDBNull(0);
				return Result;
			}
			finally
			{
				Q.Close();
				Q.Dispose();
				Q = null;
			}
		}

		/// <summary>
		/// Returns no view, although HasDelphiView reports true.
		/// </summary>
		public DataModelTypes.IMEPView CreateView(System.ComponentModel.Component AOwner, DataModelTypes.IMEPModel Model, object Options, DataModelTypes.IMEPView CurrentView)
		{
			DataModelTypes.IMEPView Result = null;
			return Result;
		}


		public DataModelTypes.IMEPView CreateWpfView(object Sender, DataModelTypes.IMEPModel Model, object Options)
		{
			DataModelTypes.IMEPView Result = null;
			return Result;
		}


		/// <summary>
		/// Passes this manager to the initializator's InitModelManager.
		/// </summary>
		public void Init(DataModelTypes.IMEPModelManagerInitializator ModelManagerInitializator)
		{
			ModelManagerInitializator.InitModelManager(this);
		}


		public DataModelTypes.TFreeState FreeInterface()
		{
			DataModelTypes.TFreeState Result = default(DataModelTypes.TFreeState);
			return Result;
		}


		public bool GetAnythingChanged()
		{
			bool Result = false;
			return Result;
		}


		public object GetInstance()
		{
			object Result = this;
			return Result;
		}


		[return: TAliasType(typeof(Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3))]
		public Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3 GetModalFormClass(DataModelTypes.IMEPModel Model, object Options)
		{
			Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3 Result = null;
			return Result;
		}


		/// <summary>
		/// Returns the storage unit that the base class holds, read through FMEPStorageUnit.
		/// </summary>
		internal object GetStorageUnit()
		{
			object Result = FMEPStorageUnit;
			return Result;
		}

		object DataModelTypes.IMEPModelManager.GetStorageUnit()
		{
			return GetStorageUnit();
		}

		public void ResetAnythingChanged()
		{
		}


		/// <summary>
		/// The value must be a TMEPStorageUnit or null; any other type throws on the cast.
		/// </summary>
		public void SetStorageUnit([In] object Value)
		{
			FMEPStorageUnit = (PelviZo.TMEPStorageUnit)Value;
		}


		public DataModelTypes.TModelManagerState GetState()
		{
			DataModelTypes.TModelManagerState Result = FState;
			return Result;
		}


		public void SetState(DataModelTypes.TModelManagerState Value)
		{
			FState = Value;
		}


		public bool HasDelphiView(DataModelTypes.IMEPModel Model)
		{
			bool Result = true;
			return Result;
		}


		internal string GetDescription()
		{
			string Result = AccountsManagerStringsUnit.Units.AccountsManagerStringsUnit.AccountsManagerStorageDescription;
			return Result;
		}

		string StorageTypes.IStorageWriteEntry.GetDescription()
		{
			return GetDescription();
		}

		internal string GetEntryType()
		{
			// Fixed entry-type string reported for this storage entry.
			string Result = "accounts-manager-package";
			return Result;
		}

		string StorageTypes.IStorageWriteEntry.GetEntryType()
		{
			return GetEntryType();
		}

		internal bool OkToWrite()
		{
			bool Result = true;
			return Result;
		}

		bool StorageTypes.IStorageWriteEntry.OkToWrite()
		{
			return OkToWrite();
		}

		internal void WriteChildren(StorageTypes.IWriteManager aWriteManager, [In] StorageXmlIndexUnit.IXMLEntryType aParentEntry, StorageTypes.TWriteSettings aSettings)
		{
		}

		void StorageTypes.IStorageWriteEntry.WriteChildren(StorageTypes.IWriteManager aWriteManager, StorageXmlIndexUnit.IXMLEntryType aParentEntry, StorageTypes.TWriteSettings aSettings)
		{
			WriteChildren(aWriteManager, aParentEntry, aSettings);
		}

		/// <summary>
		/// The storage entry members forward to the internal ones. WriteFirst moves to the worker,
		/// and WriteNext yields no further stream.
		/// </summary>
		Borland.Vcl.TStream StorageTypes.IStorageWriteEntry.WriteFirst(StorageTypes.TWriteSettings aSettings)
		{
			return WriteFirst(aSettings);
		}

		Borland.Vcl.TStream StorageTypes.IStorageWriteEntry.WriteNext(StorageTypes.TWriteSettings aSettings)
		{
			return WriteNext(aSettings);
		}

		void StorageTypes.IStorageWriteEntry.WriteToIndex(Borland.Vcl.IXMLNode aNode, StorageTypes.TWriteSettings aSettings)
		{
			WriteToIndex(aNode, aSettings);
		}

		void StorageTypes.IWriteNotification.PreWrite(StorageTypes.IWriteManager aWriteManager)
		{
			// Forwards to PreWrite, which may abort an autosave with an exception.
			PreWrite(aWriteManager);
		}

		void StorageTypes.IWriteNotification.PostWrite(StorageTypes.IWriteManager aWriteManager)
		{
			PostWrite(aWriteManager);
		}
	}
}
