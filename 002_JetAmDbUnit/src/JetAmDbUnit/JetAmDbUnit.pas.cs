/*
 * Gives the accounts database an OLE DB Jet/ACE backend: it builds the connection string, upgrades
 * an older database file step by step to schema version 2.3, and drops or recreates a fixed set of
 * keys, constraints and indexes. Every method reaches the database through FDB cast to
 * TAccountsDatabase, so FDB must hold that type before any of them runs.
 * DeleteSomeConstraintsAndIndexes and CreateSomeConstraintsAndIndexes mirror each other: every
 * name dropped by one is created again by the other, in reverse dependency order. Upgrades compare
 * the stored version string against fixed thresholds and run each matching step in turn.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using DBClassLibrary;
using SoldaTro;
using AccountsDbUnit;
using AMConstantsUnit;
using AccountsManagerStringsUnit;
using AccountsManagerStringsUnit.Units;
using StoredProcedureCacheUnit;

namespace JetAmDbUnit {
	public partial class TJetAmDb : TCyveviaBaseAmDb
	{
	    /// <inheritdoc/>
		public override System.String GetConnectionString([In][DefaultParameterValue("")] System.String ADbPath)
		{
			System.String Result;
			// A pointer size of 8 bytes means a 64-bit process, which gets the ACE 12.0 provider;
			// a 32-bit process gets Jet 4.0.
			System.String tmpstr1 = IntPtr.Size == 8 ? "Provider=Microsoft.ACE.OLEDB.12.0;" : "Provider=Microsoft.Jet.OLEDB.4.0;";
			// An empty ADbPath falls back to the database's own DbPath, so GetConnectionString("")
			// targets the open file. Because IfThen is an ordinary call, both of its arguments are
			// evaluated, so FDB is cast and DbPath is read even when a path is passed. The locale
			// comes from the database's LocaleID, and the prompt mode is set to never, so the
			// provider shows no login dialog. The string ends with the database password clause.
			Result = tmpstr1 + "Data Source=" + StrUtils.IfThen(SysUtilsPort.CompareStr(ADbPath, SysUtils.EmptyStr) != 0, ADbPath, ((TAccountsDatabase)FDB).DbPath) + ";" + "Locale Identifier=" + SysUtils.IntToStr((long)((TAccountsDatabase)FDB).LocaleID) + ";" + "Prompt=" + SysUtils.IntToStr(DBClass.ADODB_ConnectPromptEnum_adPromptNever()) + ";" + "Jet OLEDB:Database Password=" + "DATABASE_PASSWORD_PLACEHOLDER" + ";";
			return Result;
		}
		
	    /// <inheritdoc/>
		public override void ConvertDatabase()
		{
			TAccountsDatabase vAccountsDBase;
			System.String vDbVersion;
			Boolean vSaveDescriptionRequired;
			// The database is cast once here, and every step below works through this reference.
			vAccountsDBase = (TAccountsDatabase)FDB;
			vSaveDescriptionRequired = false;
			// The version is read only once, so every threshold below is compared with the
			// starting version and not with the state left by earlier steps. For example, a file
			// at "1.4" skips the 1.2, 1.3 and 1.4 blocks and then runs every step from the 1.5
			// block through 2.3.
			vDbVersion = vAccountsDBase.GetDataBaseVersion();
			// CompareStr compares strings character by character, not as numbers. A file newer
			// than 2.3 raises the formatted error naming its version before any change is made.
			if (SysUtilsPort.CompareStr(vDbVersion, "2.3") > 0)
				throw new System.Exception(SysUtils.Format(AccountsManagerStringsUnit.Units.AccountsManagerStringsUnit.FutureDatabaseVersionError, new object[] { vDbVersion }));
			// Files older than 1.2 get the two ledger-summary procedures created here.
			if (SysUtilsPort.CompareStr(vDbVersion, "1.2") < 0)
			{
				// The %s in the text is replaced by the procedure name passed in the array. The
				// procedure returns up to four rows per account for one financial year, reaching
				// that year through Periods. Each row holds a summed amount and a type code: 0 is
				// negative amounts whose origin is 0, 1 is positive amounts whose origin is 0, 2
				// is negative amounts with any other origin, and 3 is positive amounts with any
				// other origin. Amounts of exactly zero match none of the branches.
				vAccountsDBase.CreateSP("CREATE PROCEDURE %s (AFinancialYearUniqueId INTEGER) AS (SELECT LE.AccountUniqueId, SUM(LE.Amount), 0 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN (Periods P INNER JOIN JournalEntries JE ON P.UniqueId = JE.PeriodUniqueId) ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE P.FinancialYearUniqueId = AFinancialYearUniqueId AND LE.Amount < 0 AND JEO.UniqueId = 0 GROUP BY LE.AccountUniqueId) UNION (SELECT LE.AccountUniqueId, SUM(LE.Amount), 1 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN (Periods P INNER JOIN JournalEntries JE ON P.UniqueId = JE.PeriodUniqueId) ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE P.FinancialYearUniqueId = AFinancialYearUniqueId AND LE.Amount > 0 AND JEO.UniqueId = 0 GROUP BY LE.AccountUniqueId) UNION (SELECT LE.AccountUniqueId, SUM(LE.Amount), 2 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN (Periods P INNER JOIN JournalEntries JE ON P.UniqueId = JE.PeriodUniqueId) ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE P.FinancialYearUniqueId = AFinancialYearUniqueId AND LE.Amount < 0 AND JEO.UniqueId <> 0 GROUP BY LE.AccountUniqueId) UNION (SELECT LE.AccountUniqueId, SUM(LE.Amount), 3 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN (Periods P INNER JOIN JournalEntries JE ON P.UniqueId = JE.PeriodUniqueId) ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE P.FinancialYearUniqueId = AFinancialYearUniqueId AND LE.Amount > 0 AND JEO.UniqueId <> 0 GROUP BY LE.AccountUniqueId);", new object[] { "SelectFYearLedgerEntryInfo" });
				// Registers the parameter types with the procedure cache. The array must match the
				// procedure's parameter list in count and order, here a single integer year id.
				vAccountsDBase.SPCache.AddParamArrayToSP("SelectFYearLedgerEntryInfo", new [] { /* TPSParamType */ TPSParamType.psptInteger });
				// Same four-way split as the year version, but it filters on
				// JournalEntries.PeriodUniqueId directly, so Periods is not joined.
				vAccountsDBase.CreateSP("CREATE PROCEDURE %s (APeriodUniqueId INTEGER) AS (SELECT LE.AccountUniqueId, SUM(LE.Amount), 0 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN JournalEntries JE ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE JE.PeriodUniqueId = APeriodUniqueId AND LE.Amount < 0 AND JEO.UniqueId = 0 GROUP BY LE.AccountUniqueId) UNION (SELECT LE.AccountUniqueId, SUM(LE.Amount), 1 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN JournalEntries JE ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE JE.PeriodUniqueId = APeriodUniqueId AND LE.Amount > 0 AND JEO.UniqueId = 0 GROUP BY LE.AccountUniqueId) UNION (SELECT LE.AccountUniqueId, SUM(LE.Amount), 2 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN JournalEntries JE ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE JE.PeriodUniqueId = APeriodUniqueId AND LE.Amount < 0 AND JEO.UniqueId <> 0 GROUP BY LE.AccountUniqueId) UNION (SELECT LE.AccountUniqueId, SUM(LE.Amount), 3 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN JournalEntries JE ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE JE.PeriodUniqueId = APeriodUniqueId AND LE.Amount > 0 AND JEO.UniqueId <> 0 GROUP BY LE.AccountUniqueId);", new object[] { "SelectPeriodLedgerEntryInfo" });
				vAccountsDBase.SPCache.AddParamArrayToSP("SelectPeriodLedgerEntryInfo", new [] { /* TPSParamType */ TPSParamType.psptInteger });
			}
			// Below 1.3 both steps run, with the 1.4 step first. A file at exactly 1.3 runs only
			// the 1.4 step through the else branch.
			if (SysUtilsPort.CompareStr(vDbVersion, "1.3") < 0)
			{
				ConvertToVersion1_4();
				ConvertToVersion1_3();
			}
			else
			{
				if (SysUtilsPort.CompareStr(vDbVersion, "1.4") < 0)
					ConvertToVersion1_4();
			}
			// Below 1.5 the period procedure is dropped and created again, and two per-account
			// variants are added. A file below 1.2 therefore creates SelectPeriodLedgerEntryInfo
			// above, drops it here, and creates it once more.
			if (SysUtilsPort.CompareStr(vDbVersion, "1.5") < 0)
			{
				vAccountsDBase.DropSP("SelectPeriodLedgerEntryInfo");
				vAccountsDBase.CreateSP("CREATE PROCEDURE %s (APeriodUniqueId INTEGER) AS (SELECT LE.AccountUniqueId, SUM(LE.Amount), 0 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN JournalEntries JE ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE JE.PeriodUniqueId = APeriodUniqueId AND LE.Amount < 0 AND JEO.UniqueId = 0 GROUP BY LE.AccountUniqueId) UNION (SELECT LE.AccountUniqueId, SUM(LE.Amount), 1 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN JournalEntries JE ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE JE.PeriodUniqueId = APeriodUniqueId AND LE.Amount > 0 AND JEO.UniqueId = 0 GROUP BY LE.AccountUniqueId) UNION (SELECT LE.AccountUniqueId, SUM(LE.Amount), 2 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN JournalEntries JE ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE JE.PeriodUniqueId = APeriodUniqueId AND LE.Amount < 0 AND JEO.UniqueId <> 0 GROUP BY LE.AccountUniqueId) UNION (SELECT LE.AccountUniqueId, SUM(LE.Amount), 3 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN JournalEntries JE ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE JE.PeriodUniqueId = APeriodUniqueId AND LE.Amount > 0 AND JEO.UniqueId <> 0 GROUP BY LE.AccountUniqueId);", new object[] { "SelectPeriodLedgerEntryInfo" });
				// The cache entry is registered again to match the procedure created just above.
				vAccountsDBase.SPCache.AddParamArrayToSP("SelectPeriodLedgerEntryInfo", new [] { /* TPSParamType */ TPSParamType.psptInteger });
				// Same as the year summary but also filtered on LE.AccountUniqueId, so at most
				// four rows come back, all for the given account.
				vAccountsDBase.CreateSP("CREATE PROCEDURE %s (AFinancialYearUniqueId INTEGER, AAccountUniqueId INTEGER) AS (SELECT LE.AccountUniqueId, SUM(LE.Amount), 0 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN (Periods P INNER JOIN JournalEntries JE ON P.UniqueId = JE.PeriodUniqueId) ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE P.FinancialYearUniqueId = AFinancialYearUniqueId AND LE.Amount < 0 AND JEO.UniqueId = 0 AND LE.AccountUniqueId = AAccountUniqueId GROUP BY LE.AccountUniqueId) UNION (SELECT LE.AccountUniqueId, SUM(LE.Amount), 1 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN (Periods P INNER JOIN JournalEntries JE ON P.UniqueId = JE.PeriodUniqueId) ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE P.FinancialYearUniqueId = AFinancialYearUniqueId AND LE.Amount > 0 AND JEO.UniqueId = 0 AND LE.AccountUniqueId = AAccountUniqueId GROUP BY LE.AccountUniqueId) UNION (SELECT LE.AccountUniqueId, SUM(LE.Amount), 2 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN (Periods P INNER JOIN JournalEntries JE ON P.UniqueId = JE.PeriodUniqueId) ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE P.FinancialYearUniqueId = AFinancialYearUniqueId AND LE.Amount < 0 AND JEO.UniqueId <> 0 AND LE.AccountUniqueId = AAccountUniqueId GROUP BY LE.AccountUniqueId) UNION (SELECT LE.AccountUniqueId, SUM(LE.Amount), 3 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN (Periods P INNER JOIN JournalEntries JE ON P.UniqueId = JE.PeriodUniqueId) ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE P.FinancialYearUniqueId = AFinancialYearUniqueId AND LE.Amount > 0 AND JEO.UniqueId <> 0 AND LE.AccountUniqueId = AAccountUniqueId GROUP BY LE.AccountUniqueId);", new object[] { "SelectFYearLedgerEntryInfoAccount" });
				// The two integer types follow the parameter order: year id first, then account
				// id.
				vAccountsDBase.SPCache.AddParamArrayToSP("SelectFYearLedgerEntryInfoAccount", new [] { /* TPSParamType */ TPSParamType.psptInteger, /* TPSParamType */ TPSParamType.psptInteger });
				vAccountsDBase.CreateSP("CREATE PROCEDURE %s (APeriodUniqueId INTEGER, AAccountUniqueId INTEGER) AS (SELECT LE.AccountUniqueId, SUM(LE.Amount), 0 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN JournalEntries JE ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE JE.PeriodUniqueId = APeriodUniqueId AND LE.Amount < 0 AND JEO.UniqueId = 0 AND LE.AccountUniqueId = AAccountUniqueId GROUP BY LE.AccountUniqueId) UNION (SELECT LE.AccountUniqueId, SUM(LE.Amount), 1 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN JournalEntries JE ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE JE.PeriodUniqueId = APeriodUniqueId AND LE.Amount > 0 AND JEO.UniqueId = 0 AND LE.AccountUniqueId = AAccountUniqueId GROUP BY LE.AccountUniqueId) UNION (SELECT LE.AccountUniqueId, SUM(LE.Amount), 2 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN JournalEntries JE ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE JE.PeriodUniqueId = APeriodUniqueId AND LE.Amount < 0 AND JEO.UniqueId <> 0 AND LE.AccountUniqueId = AAccountUniqueId GROUP BY LE.AccountUniqueId) UNION (SELECT LE.AccountUniqueId, SUM(LE.Amount), 3 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN JournalEntries JE ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE JE.PeriodUniqueId = APeriodUniqueId AND LE.Amount > 0 AND JEO.UniqueId <> 0 AND LE.AccountUniqueId = AAccountUniqueId GROUP BY LE.AccountUniqueId);", new object[] { "SelectPeriodLedgerEntryInfoAccount" });
				// Two integers in order: period id, then account id.
				vAccountsDBase.SPCache.AddParamArrayToSP("SelectPeriodLedgerEntryInfoAccount", new [] { /* TPSParamType */ TPSParamType.psptInteger, /* TPSParamType */ TPSParamType.psptInteger });
			}
			if (SysUtilsPort.CompareStr(vDbVersion, "1.6") < 0)
				ConvertToVersion1_6();
			if (SysUtilsPort.CompareStr(vDbVersion, "1.7") < 0)
				ConvertToVersion1_7();
			if (SysUtilsPort.CompareStr(vDbVersion, "1.8") < 0)
				ConvertToVersion1_8();
			if (SysUtilsPort.CompareStr(vDbVersion, "1.9") < 0)
				ConvertToVersion1_9();
			if (SysUtilsPort.CompareStr(vDbVersion, "2.0") < 0)
				ConvertToVersion2_0(ref vSaveDescriptionRequired);
			if (SysUtilsPort.CompareStr(vDbVersion, "2.1") < 0)
				ConvertToVersion2_1();
			if (SysUtilsPort.CompareStr(vDbVersion, "2.2") < 0)
				ConvertToVersion2_2(vDbVersion);
			if (SysUtilsPort.CompareStr(vDbVersion, "2.3") < 0)
				ConvertToVersion2_3();
			// The version is stamped only after every applicable step has returned. If a step
			// throws, the exception leaves the method before this point and the stored version
			// stays at its old value.
			if (SysUtilsPort.CompareStr(vDbVersion, "2.3") < 0)
				vAccountsDBase.SetDataBaseVersion("2.3");
			if (vSaveDescriptionRequired)
			{
				// The description file is written only when the 2.0 step asked for it, and only
				// after the version stamp.
				vAccountsDBase.StoreExtendedDbDescriptionFile();
				vSaveDescriptionRequired = false;
			}
		}
		
	    /// <inheritdoc/>
		public override void DeleteSomeConstraintsAndIndexes()
		{
			TAccountsDatabase vAccountDb;
			// Each statement below runs as its own command, in the order listed.
			vAccountDb = (TAccountsDatabase)FDB;
			// Foreign keys that point at a table are dropped before that table's primary key or
			// index. For example, the LedgerEntryObjectAssociations key to LedgerEntries goes
			// before PK_LedgerEntries, and the LedgerEntries key to JournalEntries goes before
			// PK_JournalEntries.
			vAccountDb.ExecuteNonQueryCommand("ALTER TABLE LedgerEntryObjectAssociations DROP CONSTRAINT FK_LEOA_LedgerEntryUniqueId;");
			vAccountDb.ExecuteNonQueryCommand("ALTER TABLE LedgerEntryObjectAssociations DROP CONSTRAINT FK_LEOA_AccountingObjectUniqueId;");
			// PK_LedgerEntryObjectAssociations is dropped with DROP INDEX because it is created as
			// an index marked WITH PRIMARY rather than as a named constraint.
			vAccountDb.ExecuteNonQueryCommand("DROP INDEX PK_LedgerEntryObjectAssociations ON LedgerEntryObjectAssociations;");
			vAccountDb.ExecuteNonQueryCommand("ALTER TABLE LedgerEntries DROP CONSTRAINT PK_LedgerEntries;");
			vAccountDb.ExecuteNonQueryCommand("ALTER TABLE LedgerEntries DROP CONSTRAINT FK_LedgerEntries_JournalEntryUniqueId;");
			vAccountDb.ExecuteNonQueryCommand("ALTER TABLE LedgerEntries DROP CONSTRAINT FK_LedgerEntries_AccountUniqueId;");
			vAccountDb.ExecuteNonQueryCommand("DROP INDEX idxUniqueIdPlusOrderNumberWithinJournalEntry ON LedgerEntries;");
			vAccountDb.ExecuteNonQueryCommand("ALTER TABLE JournalEntries DROP CONSTRAINT PK_JournalEntries;");
			vAccountDb.ExecuteNonQueryCommand("ALTER TABLE JournalEntries DROP CONSTRAINT FK_JournalEntries_PeriodUniqueId;");
			vAccountDb.ExecuteNonQueryCommand("ALTER TABLE JournalEntries DROP CONSTRAINT FK_JournalEntries_JournalUniqueId;");
			vAccountDb.ExecuteNonQueryCommand("ALTER TABLE JournalEntries DROP CONSTRAINT FK_JE_JournalEntryOriginUniqueId;");
			vAccountDb.ExecuteNonQueryCommand("DROP INDEX idxJournalEntryId ON JournalEntries;");
			// The Balances and AccountingObjectBalances foreign keys depend on nothing dropped
			// above, so their place in the order only has to stay before any drop of the keys they
			// reference.
			vAccountDb.ExecuteNonQueryCommand("ALTER TABLE Balances DROP CONSTRAINT FK_Balances_FinancialYearUniqueId;");
			vAccountDb.ExecuteNonQueryCommand("ALTER TABLE Balances DROP CONSTRAINT FK_Balances_AccountUniqueId;");
			vAccountDb.ExecuteNonQueryCommand("ALTER TABLE AccountingObjectBalances DROP CONSTRAINT FK_AccountingObjectBalances_FinancialYearUniqueId;");
			vAccountDb.ExecuteNonQueryCommand("ALTER TABLE AccountingObjectBalances DROP CONSTRAINT FK_AccountingObjectBalances_AccountUniqueId;");
			vAccountDb.ExecuteNonQueryCommand("ALTER TABLE AccountingObjectBalances DROP CONSTRAINT FK_AccountingObjectUniqueId_UniqueId;");
			vAccountDb.ExecuteNonQueryCommand("ALTER TABLE AccountingObjects DROP CONSTRAINT FK_AccountingObjects_AccountingObjectTypeUniqueId;");
			// Both unique indexes are removed last, so duplicate ObjectId or AccountId values can
			// exist until the matching create method runs.
			vAccountDb.ExecuteNonQueryCommand("DROP INDEX idxObjectId ON AccountingObjects;");
			vAccountDb.ExecuteNonQueryCommand("DROP INDEX idxAccountId ON Accounts;");
		}
		
	    /// <inheritdoc/>
		public override void CreateSomeConstraintsAndIndexes()
		{
			TAccountsDatabase vAccountDb;
			// This rebuilds exactly the 20 items the delete method drops. Referenced keys are
			// created before the foreign keys that point at them.
			vAccountDb = (TAccountsDatabase)FDB;
			// A unique index fails to build if the table already holds duplicate values. Any
			// AccountId duplicates added while the index was gone would stop this step.
			vAccountDb.ExecuteNonQueryCommand("CREATE UNIQUE INDEX idxAccountId ON Accounts (AccountId);");
			// Every foreign key here cascades on both update and delete. Deleting a parent row
			// such as an AccountingObjectType therefore deletes its dependent rows too.
			vAccountDb.ExecuteNonQueryCommand("ALTER TABLE AccountingObjects ADD CONSTRAINT FK_AccountingObjects_AccountingObjectTypeUniqueId FOREIGN KEY (AccountingObjectTypeUniqueId) REFERENCES AccountingObjectTypes (UniqueId) ON UPDATE CASCADE ON DELETE CASCADE;");
			// Uniqueness covers the pair (ObjectId, AccountingObjectTypeUniqueId), so the same
			// ObjectId may appear once for each object type.
			vAccountDb.ExecuteNonQueryCommand("CREATE UNIQUE INDEX idxObjectId ON AccountingObjects (ObjectId, AccountingObjectTypeUniqueId);");
			vAccountDb.ExecuteNonQueryCommand("ALTER TABLE Balances ADD CONSTRAINT FK_Balances_FinancialYearUniqueId FOREIGN KEY (FinancialYearUniqueId) REFERENCES FinancialYears (UniqueId) ON UPDATE CASCADE ON DELETE CASCADE;");
			vAccountDb.ExecuteNonQueryCommand("ALTER TABLE Balances ADD CONSTRAINT FK_Balances_AccountUniqueId FOREIGN KEY (AccountUniqueId) REFERENCES Accounts (UniqueId) ON UPDATE CASCADE ON DELETE CASCADE;");
			vAccountDb.ExecuteNonQueryCommand("ALTER TABLE AccountingObjectBalances ADD CONSTRAINT FK_AccountingObjectBalances_FinancialYearUniqueId FOREIGN KEY (FinancialYearUniqueId) REFERENCES FinancialYears (UniqueId) ON UPDATE CASCADE ON DELETE CASCADE;");
			vAccountDb.ExecuteNonQueryCommand("ALTER TABLE AccountingObjectBalances ADD CONSTRAINT FK_AccountingObjectBalances_AccountUniqueId FOREIGN KEY (AccountUniqueId) REFERENCES Accounts (UniqueId) ON UPDATE CASCADE ON DELETE CASCADE;");
			vAccountDb.ExecuteNonQueryCommand("ALTER TABLE AccountingObjectBalances ADD CONSTRAINT FK_AccountingObjectUniqueId_UniqueId FOREIGN KEY (AccountingObjectUniqueId) REFERENCES AccountingObjects (UniqueId) ON UPDATE CASCADE ON DELETE CASCADE;");
			// PK_JournalEntries has to exist before FK_LedgerEntries_JournalEntryUniqueId below
			// can reference JournalEntries.UniqueId.
			vAccountDb.ExecuteNonQueryCommand("ALTER TABLE JournalEntries ADD CONSTRAINT PK_JournalEntries PRIMARY KEY (UniqueId);");
			vAccountDb.ExecuteNonQueryCommand("ALTER TABLE JournalEntries ADD CONSTRAINT FK_JournalEntries_PeriodUniqueId FOREIGN KEY (PeriodUniqueId) REFERENCES Periods (UniqueId) ON UPDATE CASCADE ON DELETE CASCADE;");
			vAccountDb.ExecuteNonQueryCommand("ALTER TABLE JournalEntries ADD CONSTRAINT FK_JournalEntries_JournalUniqueId FOREIGN KEY (JournalUniqueId) REFERENCES Journals (UniqueId) ON UPDATE CASCADE ON DELETE CASCADE;");
			vAccountDb.ExecuteNonQueryCommand("ALTER TABLE JournalEntries ADD CONSTRAINT FK_JE_JournalEntryOriginUniqueId FOREIGN KEY (JournalEntryOriginUniqueId) REFERENCES JournalEntryOrigins (UniqueId) ON UPDATE CASCADE ON DELETE CASCADE;");
			// This index is not unique, so repeated JournalEntryId values are allowed.
			vAccountDb.ExecuteNonQueryCommand("CREATE INDEX idxJournalEntryId ON JournalEntries (JournalEntryId);");
			// PK_LedgerEntries comes before the LedgerEntryObjectAssociations foreign key that
			// references LedgerEntries.UniqueId.
			vAccountDb.ExecuteNonQueryCommand("ALTER TABLE LedgerEntries ADD CONSTRAINT PK_LedgerEntries PRIMARY KEY (UniqueId);");
			vAccountDb.ExecuteNonQueryCommand("ALTER TABLE LedgerEntries ADD CONSTRAINT FK_LedgerEntries_JournalEntryUniqueId FOREIGN KEY (JournalEntryUniqueId) REFERENCES JournalEntries (UniqueId) ON UPDATE CASCADE ON DELETE CASCADE;");
			vAccountDb.ExecuteNonQueryCommand("ALTER TABLE LedgerEntries ADD CONSTRAINT FK_LedgerEntries_AccountUniqueId FOREIGN KEY (AccountUniqueId) REFERENCES Accounts (UniqueId) ON UPDATE CASCADE ON DELETE CASCADE;");
			// A non-unique index over UniqueId plus OrderNumberWithinJournalEntry.
			vAccountDb.ExecuteNonQueryCommand("CREATE INDEX idxUniqueIdPlusOrderNumberWithinJournalEntry ON LedgerEntries (UniqueId, OrderNumberWithinJournalEntry);");
			vAccountDb.ExecuteNonQueryCommand("ALTER TABLE LedgerEntryObjectAssociations ADD CONSTRAINT FK_LEOA_LedgerEntryUniqueId FOREIGN KEY (LedgerEntryUniqueId) REFERENCES LedgerEntries (UniqueId) ON UPDATE CASCADE ON DELETE CASCADE;");
			vAccountDb.ExecuteNonQueryCommand("ALTER TABLE LedgerEntryObjectAssociations ADD CONSTRAINT FK_LEOA_AccountingObjectUniqueId FOREIGN KEY (AccountingObjectUniqueId) REFERENCES AccountingObjects (UniqueId) ON UPDATE CASCADE ON DELETE CASCADE;");
			// WITH PRIMARY makes this composite index the table's primary key, so each ledger
			// entry and accounting object pair can appear only once. Duplicate pairs left from the
			// period without keys would make this step fail.
			vAccountDb.ExecuteNonQueryCommand("CREATE INDEX PK_LedgerEntryObjectAssociations ON LedgerEntryObjectAssociations (LedgerEntryUniqueId, AccountingObjectUniqueId) WITH PRIMARY;");
		}
		
	    /// <inheritdoc/>
		public override void AmDbEvent(TAmDbEvent AmDbEvent)
		{
		}
	}
}
