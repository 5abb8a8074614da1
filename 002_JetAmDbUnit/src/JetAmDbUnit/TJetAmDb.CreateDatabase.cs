/*
 * Builds the whole schema of a new accounts database in Jet SQL and reports whether every step
 * finished without an exception. It first creates the Miscellaneous table and stores its data,
 * then the id-counter table, then the core tables with their indexes, each after the tables its
 * foreign keys reference. Next it builds insert and update procedures for each table from fixed
 * templates. Before each pair, ExtendedTableList refills four shared strings with that table's
 * extra parameters, columns, values and assignments. Select procedures, the two balance tables and
 * their procedures follow, and the indexes listed by ExtendedTableList come last. Any exception
 * ends the sequence and yields false.
 */
using System;
using AccountsDbUnit;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using Borland.Vcl;
using HighestUsedUniqueIdsUnit;
using SoldaTro;

namespace JetAmDbUnit
{
	[TUnitName("JetAmDbUnit")]
	public partial class TJetAmDb : SoldaTro.TCyveviaBaseAmDb
	{
		/// <summary>
		/// Returns true only when every statement below ran without throwing, and false as soon as
		/// one throws. Steps already executed before a failure are not undone by this method, so a
		/// false result can leave a partly built database behind.
		/// </summary>
		public override bool CreateDatabase()
		{
			// Typed view of FDB, used for all SQL execution below; only
			// THighestUsedUniqueIds.CreateTable receives the uncast FDB.
			AccountsDbUnit.TAccountsDatabase _AccDb;
			// Starts as false and becomes true only on the last statement of the try block, so any
			// path that leaves early reports failure.
			var Result = default(bool);
			// Loop counter, used only for the extension index loop at the end.
			int _Index;
			// Filled by each GetExtendedSPSQL call with the extra parameter declarations that go
			// after the fixed parameters of a procedure.
			var _SPSQL = default(string);
			// Column list, value list and SET list produced by the same call. All four strings are
			// overwritten for every table, so each table's CreateSP calls must come directly after
			// that table's GetExtendedSPSQL call, or they will pick up another table's columns.
			string _ColumnList = default(string), _ValueList = default(string), _UpdateList = default(string);
			// The cast runs before the try block, so if FDB is not a TAccountsDatabase the
			// InvalidCastException reaches the caller instead of producing a false result.
			_AccDb = (TAccountsDatabase)FDB;
			// From here on, every exception is caught below and turned into a false result, so
			// callers see failure but not its cause.
			try
			{
				// Create the table for miscellaneous data.
				_AccDb.ExecuteNonQueryCommand(_AccDb.GetCreateTableSQL("CREATE TABLE Miscellaneous (UniqueId AUTOINCREMENT CONSTRAINT PK_Miscellaneous PRIMARY KEY, DatabaseVersion TEXT(50) WITH COMP NOT NULL, ExtendedDbDescriptionBlob LONGBINARY, MiscellaneousBlob LONGBINARY", "Miscellaneous"));
				// Store the relevant data.
				CreateDatabaseMiscellaneous(this);
				// Runs only after the Miscellaneous table, with its ExtendedDbDescriptionBlob
				// column, exists and CreateDatabaseMiscellaneous has run. Miscellaneous is the
				// only table here with an AUTOINCREMENT key. Every other table takes its UniqueId
				// from the caller through the AUniqueId parameter of its insert procedure, and the
				// HighestUsedUniqueIds table is created next.
				_AccDb.StoreExtendedDbDescriptionFile();

				// Create table HighestUsedUniqueIds
				THighestUsedUniqueIds.CreateTable(FDB);

				// Create the FinancialYears table.
				_AccDb.ExecuteNonQueryCommand(_AccDb.GetCreateTableSQL("CREATE TABLE FinancialYears (UniqueId INTEGER NOT NULL CONSTRAINT PK_FinancialYears PRIMARY KEY, BeginDate DATETIME NOT NULL, EndDate DATETIME NOT NULL", "FinancialYears"));

				// Create the Periods table.
				_AccDb.ExecuteNonQueryCommand(_AccDb.GetCreateTableSQL("CREATE TABLE Periods (UniqueId INTEGER NOT NULL CONSTRAINT PK_Periods PRIMARY KEY, FinancialYearUniqueId INTEGER NOT NULL CONSTRAINT FK_Periods_FinancialYearUniqueId REFERENCES FinancialYears (UniqueId) ON UPDATE CASCADE ON DELETE CASCADE, OrderNumberWithinFinancialYear SMALLINT NOT NULL, BeginDate DATETIME NOT NULL, EndDate DATETIME NOT NULL", "Periods"));
				// Periods is created after FinancialYears because its foreign key must name an
				// existing table. The index is not unique, so nothing here stops two periods in
				// one year from sharing an order number. The CREATE TABLE strings passed to
				// GetCreateTableSQL stop after the last column without a closing parenthesis, and
				// the table name is passed alongside. The complete statement for
				// JournalEntryOrigins below goes straight to ExecuteNonQueryCommand.
				_AccDb.CreateIndex("CREATE INDEX idxUniqueIdPlusOrderNumberWithinFinancialYear ON Periods (UniqueId, OrderNumberWithinFinancialYear);");

				// Create the Accounts table.
				_AccDb.ExecuteNonQueryCommand(_AccDb.GetCreateTableSQL("CREATE TABLE Accounts (UniqueId INTEGER NOT NULL CONSTRAINT PK_Accounts PRIMARY KEY, AccountId TEXT(15) WITH COMP NOT NULL, AccountName TEXT(100) WITH COMP NOT NULL, AccountType TINYINT NOT NULL, Internal BIT NOT NULL", "Accounts"));
				// Unique index, so a second account with the same AccountId is rejected by Jet at
				// insert or update time, even though UniqueId differs.
				_AccDb.CreateIndex("CREATE UNIQUE INDEX idxAccountId ON Accounts (AccountId);");

				// Create the Journals table.
				_AccDb.ExecuteNonQueryCommand(_AccDb.GetCreateTableSQL("CREATE TABLE Journals (UniqueId INTEGER NOT NULL CONSTRAINT PK_Journals PRIMARY KEY, JournalId TEXT(30) WITH COMP NOT NULL", "Journals"));
				// JournalId must be unique. SelectUniqueIdFromJournals further down looks journals
				// up by this column and can therefore return at most one row.
				_AccDb.CreateIndex("CREATE UNIQUE INDEX idxJournalId ON Journals (JournalId);");

				// Create the JournalEntryOrigins table.
				_AccDb.ExecuteNonQueryCommand("CREATE TABLE JournalEntryOrigins (UniqueId INTEGER NOT NULL CONSTRAINT PK_JournalEntryOrigins PRIMARY KEY, ApplicationId TEXT(10) WITH COMP NOT NULL, Description TEXT(50) WITH COMP NOT NULL);");
				// This table is built with a complete statement and not through GetCreateTableSQL,
				// and its procedures below take no extension strings. Extension columns from
				// ExtendedTableList are therefore not added to JournalEntryOrigins anywhere in
				// this method. ApplicationId must be unique.
				_AccDb.CreateIndex("CREATE UNIQUE INDEX idxApplicationId ON JournalEntryOrigins (ApplicationId);");
				// Create the JournalEntries table.
				_AccDb.ExecuteNonQueryCommand(_AccDb.GetCreateTableSQL("CREATE TABLE JournalEntries (UniqueId INTEGER NOT NULL CONSTRAINT PK_JournalEntries PRIMARY KEY, PeriodUniqueId INTEGER NOT NULL CONSTRAINT FK_JournalEntries_PeriodUniqueId REFERENCES Periods (UniqueId) ON UPDATE CASCADE ON DELETE CASCADE, JournalUniqueId INTEGER NOT NULL CONSTRAINT FK_JournalEntries_JournalUniqueId REFERENCES Journals (UniqueId) ON UPDATE CASCADE ON DELETE CASCADE, JournalEntryOriginUniqueId INTEGER NOT NULL CONSTRAINT FK_JE_JournalEntryOriginUniqueId REFERENCES JournalEntryOrigins (UniqueId) ON UPDATE CASCADE ON DELETE CASCADE, JournalEntryId TEXT(51) WITH COMP NOT NULL, JournalEntryOriginalId TEXT(30) WITH COMP NOT NULL, JournalEntryText TEXT(100) WITH COMP NOT NULL, JournalEntryDate DATETIME NOT NULL, JournalEntryRegisteredDate DATETIME NOT NULL, JournalEntrySignature TEXT(80) WITH COMP NOT NULL, Cancelled BIT NOT NULL", "JournalEntries"));
				// Non-unique index on the entry date. JournalEntries references Periods, Journals
				// and JournalEntryOrigins, so all three have to exist before this table is
				// created.
				_AccDb.CreateIndex("CREATE INDEX idxJournalEntryDate ON JournalEntries (JournalEntryDate);");
				// JournalEntryId is indexed but not unique, so several entries may carry the same
				// id.
				_AccDb.CreateIndex("CREATE INDEX idxJournalEntryId ON JournalEntries (JournalEntryId);");

				// Create the LedgerEntries table.
				_AccDb.ExecuteNonQueryCommand(_AccDb.GetCreateTableSQL("CREATE TABLE LedgerEntries (UniqueId INTEGER NOT NULL CONSTRAINT PK_LedgerEntries PRIMARY KEY, OrderNumberWithinJournalEntry INTEGER NOT NULL, JournalEntryUniqueId INTEGER NOT NULL CONSTRAINT FK_LedgerEntries_JournalEntryUniqueId REFERENCES JournalEntries (UniqueId) ON UPDATE CASCADE ON DELETE CASCADE, AccountUniqueId INTEGER NOT NULL CONSTRAINT FK_LedgerEntries_AccountUniqueId REFERENCES Accounts (UniqueId) ON UPDATE CASCADE ON DELETE CASCADE, LedgerEntryText TEXT(100) WITH COMP NOT NULL, LedgerEntryDate DATETIME NOT NULL, Amount MONEY NOT NULL, LedgerEntrySignature TEXT(80) WITH COMP NOT NULL, LedgerEntryStatus TINYINT NOT NULL, Quantity MONEY NOT NULL", "LedgerEntries"));
				// LedgerEntries depends on JournalEntries and Accounts. Because every foreign key
				// here cascades on delete, deleting a financial year removes its periods, their
				// journal entries, their ledger entries and the object associations of those
				// ledger entries.
				_AccDb.CreateIndex("CREATE INDEX idxUniqueIdPlusOrderNumberWithinJournalEntry ON LedgerEntries (UniqueId, OrderNumberWithinJournalEntry);");

				// Create the AccountingObjectTypes table.
				_AccDb.ExecuteNonQueryCommand(_AccDb.GetCreateTableSQL("CREATE TABLE AccountingObjectTypes (UniqueId INTEGER NOT NULL CONSTRAINT PK_AccountingObjectTypes PRIMARY KEY, ParentObjectTypeUniqueId INTEGER, ObjectTypeId TEXT(30) WITH COMP NOT NULL, ObjectTypeName TEXT(50) WITH COMP NOT NULL", "AccountingObjectTypes"));
				// ParentObjectTypeUniqueId may be NULL and has no foreign key. Any parent/child
				// link between object types is therefore not checked by the database, only indexed
				// for lookups.
				_AccDb.CreateIndex("CREATE INDEX idxParentObjectTypeUniqueId ON AccountingObjectTypes (ParentObjectTypeUniqueId);");
				// ObjectTypeId must be unique across all object types, whatever their parent.
				_AccDb.CreateIndex("CREATE UNIQUE INDEX idxObjectTypeId ON AccountingObjectTypes (ObjectTypeId);");

				// Create the AccountingObjects table.
				_AccDb.ExecuteNonQueryCommand(_AccDb.GetCreateTableSQL("CREATE TABLE AccountingObjects (UniqueId INTEGER NOT NULL CONSTRAINT PK_AccountingObjects PRIMARY KEY, AccountingObjectTypeUniqueId INTEGER NOT NULL CONSTRAINT FK_AccountingObjects_AccountingObjectTypeUniqueId REFERENCES AccountingObjectTypes (UniqueId) ON UPDATE CASCADE ON DELETE CASCADE, ObjectId TEXT(30) WITH COMP NOT NULL, ObjectName TEXT(50) WITH COMP NOT NULL", "AccountingObjects"));
				// Uniqueness covers the pair. For example, ObjectId "A1" may exist once under type
				// 3 and once under type 4, but not twice under type 3.
				_AccDb.CreateIndex("CREATE UNIQUE INDEX idxObjectId ON AccountingObjects (ObjectId, AccountingObjectTypeUniqueId);");

				// Create the LedgerEntryObjectAssociations table.
				_AccDb.ExecuteNonQueryCommand(_AccDb.GetCreateTableSQL("CREATE TABLE LedgerEntryObjectAssociations (LedgerEntryUniqueId INTEGER NOT NULL CONSTRAINT FK_LEOA_LedgerEntryUniqueId REFERENCES LedgerEntries (UniqueId) ON UPDATE CASCADE ON DELETE CASCADE, AccountingObjectUniqueId INTEGER NOT NULL CONSTRAINT FK_LEOA_AccountingObjectUniqueId REFERENCES AccountingObjects (UniqueId) ON UPDATE CASCADE ON DELETE CASCADE", "LedgerEntryObjectAssociations"));
				// WITH PRIMARY turns this index into the table's primary key. The same ledger
				// entry can therefore be linked to the same accounting object only once, and the
				// table needs no UniqueId column.
				_AccDb.CreateIndex("CREATE INDEX PK_LedgerEntryObjectAssociations ON LedgerEntryObjectAssociations (LedgerEntryUniqueId, AccountingObjectUniqueId) WITH PRIMARY;");

				// Create InsertIntoPeriods
				_AccDb.ExtendedTableList.GetExtendedSPSQL(ref _SPSQL, ref _ColumnList, ref _ValueList, ref _UpdateList, "Periods");
				// In these templates the first %s takes the procedure name, and the others take,
				// in order, _SPSQL, _ColumnList and _ValueList. No comma is written before them,
				// so each non-empty extension string has to begin with its own comma. For a
				// hypothetical extra Periods column Note, the three strings would need to read ",
				// ANote TEXT", ", Note" and ", ANote" for the INSERT to stay valid.
				_AccDb.CreateSP("CREATE PROCEDURE %s (AUniqueId INTEGER, AFinancialYearUniqueId INTEGER, AOrderNumberWithinFinancialYear SMALLINT, ABeginDate DATETIME, AEndDate DATETIME %s) AS INSERT INTO Periods (UniqueId, FinancialYearUniqueId, OrderNumberWithinFinancialYear, BeginDate, EndDate %s) VALUES (AUniqueId, AFinancialYearUniqueId, AOrderNumberWithinFinancialYear, ABeginDate, AEndDate %s);", "InsertIntoPeriods", _SPSQL, _ColumnList, _ValueList);
				// The update template uses only _SPSQL and _UpdateList, so the same strings
				// fetched for the insert above serve both procedures. Only the dates change;
				// FinancialYearUniqueId and OrderNumberWithinFinancialYear are not in the SET
				// list.
				_AccDb.CreateSP("CREATE PROCEDURE %s (AUniqueId INTEGER, ABeginDate DATETIME, AEndDate DATETIME %s) AS UPDATE Periods SET BeginDate = ABeginDate, EndDate = AEndDate %s WHERE UniqueId = AUniqueId;", "UpdatePeriods", _SPSQL, _UpdateList);

				// Create InsertIntoFinancialYear
				_AccDb.ExtendedTableList.GetExtendedSPSQL(ref _SPSQL, ref _ColumnList, ref _ValueList, ref _UpdateList, "FinancialYears");
				// Strings for FinancialYears have just replaced those for Periods. Both procedures
				// here must be created before the next GetExtendedSPSQL call.
				_AccDb.CreateSP("CREATE PROCEDURE %s (AUniqueId INTEGER, ABeginDate DATETIME, AEndDate DATETIME %s) AS INSERT INTO FinancialYears (UniqueId, BeginDate, EndDate %s) VALUES (AUniqueId, ABeginDate, AEndDate %s);", "InsertIntoFinancialYears", _SPSQL, _ColumnList, _ValueList);
				// Updates both dates of one financial year, matched by UniqueId. A non-matching id
				// updates no rows.
				_AccDb.CreateSP("CREATE PROCEDURE %s (AUniqueId INTEGER, ABeginDate DATETIME, AEndDate DATETIME %s) AS UPDATE FinancialYears SET BeginDate = ABeginDate, EndDate = AEndDate %s WHERE UniqueId = AUniqueId;", "UpdateFinancialYears", _SPSQL, _UpdateList);

				// 'UpdateAccount'
				_AccDb.ExtendedTableList.GetExtendedSPSQL(ref _SPSQL, ref _ColumnList, ref _ValueList, ref _UpdateList, "Accounts");
				// Text parameters are declared as plain TEXT, while the columns have length
				// limits. Values longer than AccountId's 15 or AccountName's 100 characters are
				// then subject to Jet's handling on insert.
				_AccDb.CreateSP("CREATE PROCEDURE %s (AUniqueId INTEGER, AAccountId TEXT, AAccountName TEXT, AAccountType TINYINT, AInternal BIT %s) AS INSERT INTO Accounts (UniqueId, AccountId, AccountName, AccountType, Internal %s) VALUES (AUniqueId, AAccountId, AAccountName, AAccountType, AInternal %s);", "InsertIntoAccounts", _SPSQL, _ColumnList, _ValueList);
				// Every fixed column except UniqueId is overwritten, so callers must pass the
				// current values of fields they do not mean to change.
				_AccDb.CreateSP("CREATE PROCEDURE %s (AUniqueId INTEGER, AAccountId TEXT, AAccountName TEXT, AAccountType TINYINT, AInternal BIT %s) AS UPDATE Accounts SET AccountId = AAccountId, AccountName = AAccountName, AccountType = AAccountType, Internal = AInternal %s WHERE UniqueId = AUniqueId;", "UpdateAccounts", _SPSQL, _UpdateList);

				// Create InsertIntoJournals
				_AccDb.ExtendedTableList.GetExtendedSPSQL(ref _SPSQL, ref _ColumnList, ref _ValueList, ref _UpdateList, "Journals");
				// Insert for Journals. The unique index on JournalId applies to rows written
				// through this procedure as well.
				_AccDb.CreateSP("CREATE PROCEDURE %s (AUniqueId INTEGER, AJournalId TEXT %s) AS INSERT INTO Journals (UniqueId, JournalId %s) VALUES (AUniqueId, AJournalId %s);", "InsertIntoJournals", _SPSQL, _ColumnList, _ValueList);
				// Renames a journal by UniqueId. The new JournalId must still be unique.
				_AccDb.CreateSP("CREATE PROCEDURE %s (AUniqueId INTEGER, AJournalId TEXT %s) AS UPDATE Journals SET JournalId = AJournalId %s WHERE UniqueId = AUniqueId;", "UpdateJournals", _SPSQL, _UpdateList);

				// 'InsertIntoJournalEntries'
				_AccDb.ExtendedTableList.GetExtendedSPSQL(ref _SPSQL, ref _ColumnList, ref _ValueList, ref _UpdateList, "JournalEntries");
				// Parameters and columns correspond by position across the parameter list, the
				// column list and the VALUES list. Adding or moving a field means editing all
				// three, plus the matching SET list in the update below.
				_AccDb.CreateSP("CREATE PROCEDURE %s (AUniqueId INTEGER, APeriodUniqueId INTEGER, AJournalUniqueId INTEGER, AJournalEntryOriginUniqueId INTEGER, AJournalEntryId TEXT, AJournalEntryOriginalId TEXT, AJournalEntryText TEXT, AJournalEntryDate DATETIME, AJournalEntryRegisteredDate DATETIME, AJournalEntrySignature TEXT, ACancelled BIT %s) AS INSERT INTO JournalEntries (UniqueId, PeriodUniqueId, JournalUniqueId, JournalEntryOriginUniqueId, JournalEntryId, JournalEntryOriginalId, JournalEntryText, JournalEntryDate, JournalEntryRegisteredDate, JournalEntrySignature, Cancelled %s) VALUES (AUniqueId, APeriodUniqueId, AJournalUniqueId, AJournalEntryOriginUniqueId, AJournalEntryId, AJournalEntryOriginalId, AJournalEntryText, AJournalEntryDate, AJournalEntryRegisteredDate, AJournalEntrySignature, ACancelled %s);", "InsertIntoJournalEntries", _SPSQL, _ColumnList, _ValueList);
				// Overwrites every fixed column, including Cancelled and the foreign keys. Passing
				// an id that no longer exists in Periods, Journals or JournalEntryOrigins fails on
				// the foreign key constraints.
				_AccDb.CreateSP("CREATE PROCEDURE %s (AUniqueId INTEGER, APeriodUniqueId INTEGER, AJournalUniqueId INTEGER, AJournalEntryOriginUniqueId INTEGER, AJournalEntryId TEXT, AJournalEntryOriginalId TEXT, AJournalEntryText TEXT, AJournalEntryDate DATETIME, AJournalEntryRegisteredDate DATETIME, AJournalEntrySignature TEXT, ACancelled BIT %s) AS UPDATE JournalEntries SET PeriodUniqueId = APeriodUniqueId, JournalUniqueId = AJournalUniqueId, JournalEntryOriginUniqueId = AJournalEntryOriginUniqueId, JournalEntryId = AJournalEntryId, JournalEntryOriginalId = AJournalEntryOriginalId, JournalEntryText = AJournalEntryText, JournalEntryDate = AJournalEntryDate, JournalEntryRegisteredDate = AJournalEntryRegisteredDate, JournalEntrySignature = AJournalEntrySignature, Cancelled = ACancelled %s WHERE UniqueId = AUniqueId;", "UpdateJournalEntries", _SPSQL, _UpdateList);

				// Create InsertIntoLedgerEntries
				_AccDb.ExtendedTableList.GetExtendedSPSQL(ref _SPSQL, ref _ColumnList, ref _ValueList, ref _UpdateList, "LedgerEntries");
				// Amount and Quantity both use Jet's MONEY type. The sign of Amount matters to the
				// summary procedures below, which split negative and positive amounts into
				// separate rows.
				_AccDb.CreateSP("CREATE PROCEDURE %s (AUniqueId INTEGER, AOrderNumberWithinJournalEntry INTEGER, AJournalEntryUniqueId INTEGER, AAccountUniqueId INTEGER, ALedgerEntryText TEXT, ALedgerEntryDate DATETIME, AAmount MONEY, ALedgerEntrySignature TEXT, ALedgerEntryStatus TINYINT, AQuantity MONEY %s) AS INSERT INTO LedgerEntries (UniqueId, OrderNumberWithinJournalEntry, JournalEntryUniqueId, AccountUniqueId, LedgerEntryText, LedgerEntryDate, Amount, LedgerEntrySignature, LedgerEntryStatus, Quantity %s) VALUES (AUniqueId, AOrderNumberWithinJournalEntry, AJournalEntryUniqueId, AAccountUniqueId, ALedgerEntryText, ALedgerEntryDate, AAmount, ALedgerEntrySignature, ALedgerEntryStatus, AQuantity %s);", "InsertIntoLedgerEntries", _SPSQL, _ColumnList, _ValueList);
				// Can move a ledger entry to another journal entry or account, because both
				// foreign keys are in the SET list.
				_AccDb.CreateSP("CREATE PROCEDURE %s (AUniqueId INTEGER, AOrderNumberWithinJournalEntry INTEGER, AJournalEntryUniqueId INTEGER, AAccountUniqueId INTEGER, ALedgerEntryText TEXT, ALedgerEntryDate DATETIME, AAmount MONEY, ALedgerEntrySignature TEXT, ALedgerEntryStatus TINYINT, AQuantity MONEY %s) AS UPDATE LedgerEntries SET OrderNumberWithinJournalEntry = AOrderNumberWithinJournalEntry, JournalEntryUniqueId = AJournalEntryUniqueId, AccountUniqueId = AAccountUniqueId, LedgerEntryText = ALedgerEntryText, LedgerEntryDate = ALedgerEntryDate, Amount = AAmount, LedgerEntrySignature = ALedgerEntrySignature, LedgerEntryStatus = ALedgerEntryStatus, Quantity = AQuantity %s WHERE UniqueId = AUniqueId;", "UpdateLedgerEntries", _SPSQL, _UpdateList);

				// 'InsertIntoAccountingObjects'
				_AccDb.ExtendedTableList.GetExtendedSPSQL(ref _SPSQL, ref _ColumnList, ref _ValueList, ref _UpdateList, "AccountingObjects");
				// Insert for AccountingObjects. The unique index on the ObjectId and type pair
				// applies here.
				_AccDb.CreateSP("CREATE PROCEDURE %s (AUniqueId INTEGER, AAccountingObjectTypeUniqueId INTEGER, AObjectId TEXT, AObjectName TEXT %s) AS INSERT INTO AccountingObjects (UniqueId, AccountingObjectTypeUniqueId, ObjectId, ObjectName %s) VALUES (AUniqueId, AAccountingObjectTypeUniqueId, AObjectId, AObjectName %s);", "InsertIntoAccountingObjects", _SPSQL, _ColumnList, _ValueList);
				// Changing AccountingObjectTypeUniqueId can collide with the unique index if the
				// target type already has an object with the same ObjectId.
				_AccDb.CreateSP("CREATE PROCEDURE %s (AUniqueId INTEGER, AAccountingObjectTypeUniqueId INTEGER, AObjectId TEXT, AObjectName TEXT %s) AS UPDATE AccountingObjects SET AccountingObjectTypeUniqueId = AAccountingObjectTypeUniqueId, ObjectId = AObjectId, ObjectName = AObjectName %s WHERE UniqueId = AUniqueId;", "UpdateAccountingObjects", _SPSQL, _UpdateList);

				// 'InsertIntoAccountingObjectTypes'
				_AccDb.ExtendedTableList.GetExtendedSPSQL(ref _SPSQL, ref _ColumnList, ref _ValueList, ref _UpdateList, "AccountingObjectTypes");
				// AParentObjectTypeUniqueId may be passed as NULL, since the column allows it.
				_AccDb.CreateSP("CREATE PROCEDURE %s (AUniqueId INTEGER, AParentObjectTypeUniqueId INTEGER, AObjectTypeId TEXT, AObjectTypeName TEXT %s) AS INSERT INTO AccountingObjectTypes (UniqueId, ParentObjectTypeUniqueId, ObjectTypeId, ObjectTypeName %s) VALUES (AUniqueId, AParentObjectTypeUniqueId, AObjectTypeId, AObjectTypeName %s);", "InsertIntoAccountingObjectTypes", _SPSQL, _ColumnList, _ValueList);
				// Updates the parent, id and name of an object type by UniqueId.
				_AccDb.CreateSP("CREATE PROCEDURE %s (AUniqueId INTEGER, AParentObjectTypeUniqueId INTEGER, AObjectTypeId TEXT, AObjectTypeName TEXT %s) AS UPDATE AccountingObjectTypes SET ParentObjectTypeUniqueId = AParentObjectTypeUniqueId, ObjectTypeId = AObjectTypeId, ObjectTypeName = AObjectTypeName %s WHERE UniqueId = AUniqueId;", "UpdateAccountingObjectTypes", _SPSQL, _UpdateList);

				// 'InsertIntoLedgerEntryObjectAssociations'
				_AccDb.ExtendedTableList.GetExtendedSPSQL(ref _SPSQL, ref _ColumnList, ref _ValueList, ref _UpdateList, "LedgerEntryObjectAssociations");
				// The association table gets only an insert procedure. Its strings come from the
				// last GetExtendedSPSQL call, made for LedgerEntryObjectAssociations.
				_AccDb.CreateSP("CREATE PROCEDURE %s (ALedgerEntryUniqueId INTEGER, AAccountingObjectUniqueId INTEGER %s) AS INSERT INTO LedgerEntryObjectAssociations (LedgerEntryUniqueId, AccountingObjectUniqueId %s) VALUES (ALedgerEntryUniqueId, AAccountingObjectUniqueId %s);", "InsertIntoLedgerEntryObjectAssociations", _SPSQL, _ColumnList, _ValueList);
				// These two templates contain a single %s and are called without the extension
				// strings. The procedure name is the only substitution, and the
				// LedgerEntryObjectAssociations strings still held in the locals are not used.
				_AccDb.CreateSP("CREATE PROCEDURE %s (AUniqueId INTEGER, AApplicationId TEXT, ADescription TEXT)  AS INSERT INTO JournalEntryOrigins (UniqueId, ApplicationId, Description) VALUES (AUniqueId, AApplicationId, ADescription)", "InsertIntoJournalEntryOrigins");
				// The JournalEntryOrigins procedures exist before
				// CreateDatabaseJournalEntryOrigins runs below.
				_AccDb.CreateSP("CREATE PROCEDURE %s (AUniqueId INTEGER, AApplicationId TEXT, ADescription TEXT)  AS UPDATE JournalEntryOrigins SET ApplicationId = AApplicationId, Description = ADescription WHERE UniqueId = AUniqueId;", "UpdateJournalEntryOrigins");

				// Create some SelectXXX-stored procedures.
				CreateDatabaseJournalEntryOrigins(this); // We use it in stead of FillJournalEntryOriginTypes here.
				// Both bounds are inclusive, so a date equal to a period's BeginDate or EndDate
				// matches it. The result has no row when the date falls between periods, and more
				// than one row if periods overlap.
				_AccDb.CreateSP("CREATE PROCEDURE %s (ADate DATETIME) AS SELECT UniqueId FROM Periods WHERE BeginDate <= ADate AND EndDate >= ADate;", "SelectUniqueIdFromPeriodsByDate");
				// Returns the UniqueId for a JournalId, with at most one row because of
				// idxJournalId.
				_AccDb.CreateSP("CREATE PROCEDURE %s (AJournalId TEXT) AS SELECT UniqueId FROM Journals WHERE JournalId = AJournalId;", "SelectUniqueIdFromJournals");
				// Four grouped selects per account are combined with UNION, each tagged with a
				// LedgerEntryType. Type 0 holds negative sums from origin 0, type 1 positive sums
				// from origin 0, type 2 negative sums from other origins and type 3 positive sums
				// from other origins. Zero amounts fall in none of them. For example, account 7
				// with -100 and -50 from origin 0 and +30 from origin 2 yields the rows (7, -150,
				// 0) and (7, 30, 3). Periods is joined only to filter on the financial year, and
				// Jet needs the nested parentheses for multiple joins.
				_AccDb.CreateSP("CREATE PROCEDURE %s (AFinancialYearUniqueId INTEGER) AS (SELECT LE.AccountUniqueId, SUM(LE.Amount), 0 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN (Periods P INNER JOIN JournalEntries JE ON P.UniqueId = JE.PeriodUniqueId) ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE P.FinancialYearUniqueId = AFinancialYearUniqueId AND LE.Amount < 0 AND JEO.UniqueId = 0 GROUP BY LE.AccountUniqueId) UNION (SELECT LE.AccountUniqueId, SUM(LE.Amount), 1 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN (Periods P INNER JOIN JournalEntries JE ON P.UniqueId = JE.PeriodUniqueId) ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE P.FinancialYearUniqueId = AFinancialYearUniqueId AND LE.Amount > 0 AND JEO.UniqueId = 0 GROUP BY LE.AccountUniqueId) UNION (SELECT LE.AccountUniqueId, SUM(LE.Amount), 2 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN (Periods P INNER JOIN JournalEntries JE ON P.UniqueId = JE.PeriodUniqueId) ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE P.FinancialYearUniqueId = AFinancialYearUniqueId AND LE.Amount < 0 AND JEO.UniqueId <> 0 GROUP BY LE.AccountUniqueId) UNION (SELECT LE.AccountUniqueId, SUM(LE.Amount), 3 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN (Periods P INNER JOIN JournalEntries JE ON P.UniqueId = JE.PeriodUniqueId) ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE P.FinancialYearUniqueId = AFinancialYearUniqueId AND LE.Amount > 0 AND JEO.UniqueId <> 0 GROUP BY LE.AccountUniqueId);", "SelectFYearLedgerEntryInfo"); // Yes, that's a lot of brackets.
				// Same four-way split as SelectFYearLedgerEntryInfo, limited to one account, so it
				// returns at most four rows, one per LedgerEntryType. Because LedgerEntryType
				// differs between branches, UNION never merges rows from different branches, even
				// when two sums are equal.
				_AccDb.CreateSP("CREATE PROCEDURE %s (AFinancialYearUniqueId INTEGER, AAccountUniqueId INTEGER) AS (SELECT LE.AccountUniqueId, SUM(LE.Amount), 0 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN (Periods P INNER JOIN JournalEntries JE ON P.UniqueId = JE.PeriodUniqueId) ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE P.FinancialYearUniqueId = AFinancialYearUniqueId AND LE.Amount < 0 AND JEO.UniqueId = 0 AND LE.AccountUniqueId = AAccountUniqueId GROUP BY LE.AccountUniqueId) UNION (SELECT LE.AccountUniqueId, SUM(LE.Amount), 1 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN (Periods P INNER JOIN JournalEntries JE ON P.UniqueId = JE.PeriodUniqueId) ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE P.FinancialYearUniqueId = AFinancialYearUniqueId AND LE.Amount > 0 AND JEO.UniqueId = 0 AND LE.AccountUniqueId = AAccountUniqueId GROUP BY LE.AccountUniqueId) UNION (SELECT LE.AccountUniqueId, SUM(LE.Amount), 2 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN (Periods P INNER JOIN JournalEntries JE ON P.UniqueId = JE.PeriodUniqueId) ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE P.FinancialYearUniqueId = AFinancialYearUniqueId AND LE.Amount < 0 AND JEO.UniqueId <> 0 AND LE.AccountUniqueId = AAccountUniqueId GROUP BY LE.AccountUniqueId) UNION (SELECT LE.AccountUniqueId, SUM(LE.Amount), 3 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN (Periods P INNER JOIN JournalEntries JE ON P.UniqueId = JE.PeriodUniqueId) ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE P.FinancialYearUniqueId = AFinancialYearUniqueId AND LE.Amount > 0 AND JEO.UniqueId <> 0 AND LE.AccountUniqueId = AAccountUniqueId GROUP BY LE.AccountUniqueId);", "SelectFYearLedgerEntryInfoAccount");
				// Period variant of the same split. It filters on JournalEntries.PeriodUniqueId
				// directly, so Periods is not joined and only two joins remain in each branch.
				_AccDb.CreateSP("CREATE PROCEDURE %s (APeriodUniqueId INTEGER) AS (SELECT LE.AccountUniqueId, SUM(LE.Amount), 0 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN JournalEntries JE ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE JE.PeriodUniqueId = APeriodUniqueId AND LE.Amount < 0 AND JEO.UniqueId = 0 GROUP BY LE.AccountUniqueId) UNION (SELECT LE.AccountUniqueId, SUM(LE.Amount), 1 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN JournalEntries JE ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE JE.PeriodUniqueId = APeriodUniqueId AND LE.Amount > 0 AND JEO.UniqueId = 0 GROUP BY LE.AccountUniqueId) UNION (SELECT LE.AccountUniqueId, SUM(LE.Amount), 2 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN JournalEntries JE ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE JE.PeriodUniqueId = APeriodUniqueId AND LE.Amount < 0 AND JEO.UniqueId <> 0 GROUP BY LE.AccountUniqueId) UNION (SELECT LE.AccountUniqueId, SUM(LE.Amount), 3 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN JournalEntries JE ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE JE.PeriodUniqueId = APeriodUniqueId AND LE.Amount > 0 AND JEO.UniqueId <> 0 GROUP BY LE.AccountUniqueId);", "SelectPeriodLedgerEntryInfo"); // Yes, that's a lot of brackets.
				// Period and account variant, returning at most four rows for the pair: one for
				// each sign and origin combination that has entries.
				_AccDb.CreateSP("CREATE PROCEDURE %s (APeriodUniqueId INTEGER, AAccountUniqueId INTEGER) AS (SELECT LE.AccountUniqueId, SUM(LE.Amount), 0 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN JournalEntries JE ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE JE.PeriodUniqueId = APeriodUniqueId AND LE.Amount < 0 AND JEO.UniqueId = 0 AND LE.AccountUniqueId = AAccountUniqueId GROUP BY LE.AccountUniqueId) UNION (SELECT LE.AccountUniqueId, SUM(LE.Amount), 1 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN JournalEntries JE ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE JE.PeriodUniqueId = APeriodUniqueId AND LE.Amount > 0 AND JEO.UniqueId = 0 AND LE.AccountUniqueId = AAccountUniqueId GROUP BY LE.AccountUniqueId) UNION (SELECT LE.AccountUniqueId, SUM(LE.Amount), 2 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN JournalEntries JE ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE JE.PeriodUniqueId = APeriodUniqueId AND LE.Amount < 0 AND JEO.UniqueId <> 0 AND LE.AccountUniqueId = AAccountUniqueId GROUP BY LE.AccountUniqueId) UNION (SELECT LE.AccountUniqueId, SUM(LE.Amount), 3 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN JournalEntries JE ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE JE.PeriodUniqueId = APeriodUniqueId AND LE.Amount > 0 AND JEO.UniqueId <> 0 AND LE.AccountUniqueId = AAccountUniqueId GROUP BY LE.AccountUniqueId);", "SelectPeriodLedgerEntryInfoAccount"); // Yes, that's a lot of brackets.

				// Create the Balances table.
				_AccDb.ExecuteNonQueryCommand(_AccDb.GetCreateTableSQL("CREATE TABLE Balances (" +
				"UniqueId INTEGER NOT NULL CONSTRAINT PK_Balances PRIMARY KEY, " +
				"FinancialYearUniqueId INTEGER NOT NULL CONSTRAINT FK_Balances_FinancialYearUniqueId REFERENCES FinancialYears (UniqueId) ON UPDATE CASCADE ON DELETE CASCADE, " +
				"AccountUniqueId INTEGER NOT NULL CONSTRAINT FK_Balances_AccountUniqueId REFERENCES Accounts (UniqueId) ON UPDATE CASCADE ON DELETE CASCADE, " +
				"OpeningBalance MONEY NOT NULL, NumberOfPeriods INTEGER NOT NULL, Credit1 MONEY DEFAULT 0 NOT NULL, Credit2 MONEY DEFAULT 0 NOT NULL, Credit3 MONEY DEFAULT 0 NOT NULL, Credit4 MONEY DEFAULT 0 NOT NULL, Credit5 MONEY DEFAULT 0 NOT NULL, Credit6 MONEY DEFAULT 0 NOT NULL, Credit7 MONEY DEFAULT 0 NOT NULL, Credit8 MONEY DEFAULT 0 NOT NULL, Credit9 MONEY DEFAULT 0 NOT NULL, Credit10 MONEY DEFAULT 0 NOT NULL, Credit11 MONEY DEFAULT 0 NOT NULL, Credit12 MONEY DEFAULT 0 NOT NULL, Credit13 MONEY DEFAULT 0 NOT NULL, Credit14 MONEY DEFAULT 0 NOT NULL, Credit15 MONEY DEFAULT 0 NOT NULL, Credit16 MONEY DEFAULT 0 NOT NULL, Credit17 MONEY DEFAULT 0 NOT NULL, Credit18 MONEY DEFAULT 0 NOT NULL, " +
				"Debit1 MONEY DEFAULT 0 NOT NULL, Debit2 MONEY DEFAULT 0 NOT NULL, Debit3 MONEY DEFAULT 0 NOT NULL, Debit4 MONEY DEFAULT 0 NOT NULL, Debit5 MONEY DEFAULT 0 NOT NULL, Debit6 MONEY DEFAULT 0 NOT NULL, Debit7 MONEY DEFAULT 0 NOT NULL, Debit8 MONEY DEFAULT 0 NOT NULL, Debit9 MONEY DEFAULT 0 NOT NULL, Debit10 MONEY DEFAULT 0 NOT NULL, Debit11 MONEY DEFAULT 0 NOT NULL, Debit12 MONEY DEFAULT 0 NOT NULL, Debit13 MONEY DEFAULT 0 NOT NULL, Debit14 MONEY DEFAULT 0 NOT NULL, Debit15 MONEY DEFAULT 0 NOT NULL, Debit16 MONEY DEFAULT 0 NOT NULL, Debit17 MONEY DEFAULT 0 NOT NULL, Debit18 MONEY DEFAULT 0 NOT NULL, " +
                "Unknown1 MONEY DEFAULT 0 NOT NULL, Unknown2 MONEY DEFAULT 0 NOT NULL, Unknown3 MONEY DEFAULT 0 NOT NULL, Unknown4 MONEY DEFAULT 0 NOT NULL, Unknown5 MONEY DEFAULT 0 NOT NULL, Unknown6 MONEY DEFAULT 0 NOT NULL, Unknown7 MONEY DEFAULT 0 NOT NULL, Unknown8 MONEY DEFAULT 0 NOT NULL, Unknown9 MONEY DEFAULT 0 NOT NULL, Unknown10 MONEY DEFAULT 0 NOT NULL, Unknown11 MONEY DEFAULT 0 NOT NULL, Unknown12 MONEY DEFAULT 0 NOT NULL, Unknown13 MONEY DEFAULT 0 NOT NULL, Unknown14 MONEY DEFAULT 0 NOT NULL, Unknown15 MONEY DEFAULT 0 NOT NULL, Unknown16 MONEY DEFAULT 0 NOT NULL, Unknown17 MONEY DEFAULT 0 NOT NULL, Unknown18 MONEY DEFAULT 0 NOT NULL, " +
				"OpeningQuantity MONEY DEFAULT 0 NOT NULL, ClosingQuantity MONEY DEFAULT 0 NOT NULL", "Balances"));

				// Create the AccountingObjectBalances table.
				_AccDb.ExecuteNonQueryCommand(_AccDb.GetCreateTableSQL("CREATE TABLE AccountingObjectBalances (UniqueId INTEGER NOT NULL CONSTRAINT PK_AccountingObjectBalances PRIMARY KEY, FinancialYearUniqueId INTEGER NOT NULL CONSTRAINT FK_AccountingObjectBalances_FinancialYearUniqueId REFERENCES FinancialYears (UniqueId) ON UPDATE CASCADE ON DELETE CASCADE, AccountUniqueId INTEGER NOT NULL CONSTRAINT FK_AccountingObjectBalances_AccountUniqueId REFERENCES Accounts (UniqueId) ON UPDATE CASCADE ON DELETE CASCADE, AccountingObjectUniqueId INTEGER NOT NULL CONSTRAINT FK_AccountingObjectUniqueId_UniqueId REFERENCES AccountingObjects (UniqueId) ON UPDATE CASCADE ON DELETE CASCADE, OpeningBalance MONEY NOT NULL", "AccountingObjectBalances"));

				// Create the 'InsertIntoBalances'-stored procedure.
				_AccDb.ExtendedTableList.GetExtendedSPSQL(ref _SPSQL, ref _ColumnList, ref _ValueList, ref _UpdateList, "Balances");
				// InsertBalances takes 18 Credit, 18 Debit and 18 Unknown amounts plus the
				// quantities. The VALUES list must follow the column list position by position.
				// All these columns default to 0 in the table, but this procedure still sets each
				// one from its parameter. Strings come from the GetExtendedSPSQL call for Balances
				// just above.
				_AccDb.CreateSP("CREATE PROCEDURE %s (" +
				"AUniqueId INTEGER, AFinancialYearUniqueId INTEGER, AAccountUniqueId INTEGER, AOpeningBalance MONEY, ANumberOfPeriods INTEGER," +
				"ACredit1 MONEY, ACredit2 MONEY," +
				"ACredit3 MONEY, ACredit4 MONEY," +
				"ACredit5 MONEY, ACredit6 MONEY," +
				"ACredit7 MONEY, ACredit8 MONEY," +
				"ACredit9 MONEY, ACredit10 MONEY," +
				"ACredit11 MONEY, ACredit12 MONEY," +
				"ACredit13 MONEY, ACredit14 MONEY," +
				"ACredit15 MONEY, ACredit16 MONEY," +
				"ACredit17 MONEY, ACredit18 MONEY," +
				"ADebit1 MONEY, ADebit2 MONEY," +
				"ADebit3 MONEY, ADebit4 MONEY," +
				"ADebit5 MONEY, ADebit6 MONEY," +
				"ADebit7 MONEY, ADebit8 MONEY," +
				"ADebit9 MONEY, ADebit10 MONEY," +
				"ADebit11 MONEY, ADebit12 MONEY," +
				"ADebit13 MONEY, ADebit14 MONEY," +
				"ADebit15 MONEY, ADebit16 MONEY," +
				"ADebit17 MONEY, ADebit18 MONEY," +
				"AUnknown1 MONEY, AUnknown2 MONEY," +
				"AUnknown3 MONEY, AUnknown4 MONEY," +
				"AUnknown5 MONEY, AUnknown6 MONEY," +
				"AUnknown7 MONEY, AUnknown8 MONEY," +
				"AUnknown9 MONEY, AUnknown10 MONEY," +
				"AUnknown11 MONEY, AUnknown12 MONEY," +
				"AUnknown13 MONEY, AUnknown14 MONEY," +
				"AUnknown15 MONEY, AUnknown16 MONEY," +
				"AUnknown17 MONEY, AUnknown18 MONEY," +
				"AOpeningQuantity MONEY, AClosingQuantity MONEY %s" +
				") AS INSERT INTO Balances (UniqueId, FinancialYearUniqueId, AccountUniqueId, OpeningBalance, NumberOfPeriods," +
				"Credit1, Credit2," +
				"Credit3, Credit4," +
				"Credit5, Credit6," +
				"Credit7, Credit8," +
				"Credit9, Credit10," +
				"Credit11, Credit12," +
				"Credit13, Credit14," +
				"Credit15, Credit16," +
				"Credit17, Credit18," +
				"Debit1, Debit2," +
				"Debit3, Debit4," +
				"Debit5, Debit6," +
				"Debit7, Debit8," +
				"Debit9, Debit10," +
				"Debit11, Debit12," +
				"Debit13, Debit14," +
				"Debit15, Debit16," +
				"Debit17, Debit18," +
				"Unknown1, Unknown2," +
				"Unknown3, Unknown4," +
				"Unknown5, Unknown6," +
				"Unknown7, Unknown8," +
				"Unknown9, Unknown10," +
				"Unknown11, Unknown12," +
				"Unknown13, Unknown14," +
				"Unknown15, Unknown16," +
				"Unknown17, Unknown18," +
				"OpeningQuantity, ClosingQuantity" +
				" %s) VALUES (AUniqueId, AFinancialYearUniqueId, AAccountUniqueId, AOpeningBalance, ANumberOfPeriods, " +
				"ACredit1,ACredit2,ACredit3,ACredit4,ACredit5,ACredit6,ACredit7,ACredit8,ACredit9,ACredit10,ACredit11,ACredit12,ACredit13,ACredit14,ACredit15,ACredit16,ACredit17,ACredit18," +
				"ADebit1,ADebit2,ADebit3,ADebit4,ADebit5,ADebit6,ADebit7,ADebit8,ADebit9,ADebit10,ADebit11,ADebit12,ADebit13,ADebit14,ADebit15,ADebit16,ADebit17,ADebit18," +
				"AUnknown1,AUnknown2,AUnknown3,AUnknown4,AUnknown5,AUnknown6,AUnknown7,AUnknown8,AUnknown9,AUnknown10,AUnknown11,AUnknown12,AUnknown13,AUnknown14,AUnknown15,AUnknown16,AUnknown17,AUnknown18, " +
				"AOpeningQuantity,AClosingQuantity %s);", "InsertBalances", _SPSQL, _ColumnList, _ValueList);
				// The SET list leaves FinancialYearUniqueId and AccountUniqueId unchanged, so a
				// balance row cannot be moved to another year or account through this procedure.
				// All 54 numbered amounts plus OpeningBalance, NumberOfPeriods and both quantities
				// are overwritten on each call.
				_AccDb.CreateSP("CREATE PROCEDURE %s (" +
				"AUniqueId INTEGER, AOpeningBalance MONEY, ANumberOfPeriods INTEGER," +
				"ACredit1 MONEY, ACredit2 MONEY," +
				"ACredit3 MONEY, ACredit4 MONEY," +
				"ACredit5 MONEY, ACredit6 MONEY," +
				"ACredit7 MONEY, ACredit8 MONEY," +
				"ACredit9 MONEY, ACredit10 MONEY," +
				"ACredit11 MONEY, ACredit12 MONEY," +
				"ACredit13 MONEY, ACredit14 MONEY," +
				"ACredit15 MONEY, ACredit16 MONEY," +
				"ACredit17 MONEY, ACredit18 MONEY," +
				"ADebit1 MONEY, ADebit2 MONEY," +
				"ADebit3 MONEY, ADebit4 MONEY," +
				"ADebit5 MONEY, ADebit6 MONEY," +
				"ADebit7 MONEY, ADebit8 MONEY," +
				"ADebit9 MONEY, ADebit10 MONEY," +
				"ADebit11 MONEY, ADebit12 MONEY," +
				"ADebit13 MONEY, ADebit14 MONEY," +
				"ADebit15 MONEY, ADebit16 MONEY," +
				"ADebit17 MONEY, ADebit18 MONEY," +
				"AUnknown1 MONEY, AUnknown2 MONEY," +
				"AUnknown3 MONEY, AUnknown4 MONEY," +
				"AUnknown5 MONEY, AUnknown6 MONEY," +
				"AUnknown7 MONEY, AUnknown8 MONEY," +
				"AUnknown9 MONEY, AUnknown10 MONEY," +
				"AUnknown11 MONEY, AUnknown12 MONEY," +
				"AUnknown13 MONEY, AUnknown14 MONEY," +
				"AUnknown15 MONEY, AUnknown16 MONEY," +
				"AUnknown17 MONEY, AUnknown18 MONEY," +
				"AOpeningQuantity MONEY, AClosingQuantity MONEY %s" +
				") AS UPDATE Balances SET OpeningBalance = AOpeningBalance, NumberOfPeriods = ANumberOfPeriods, " +
				"Credit1 = ACredit1, Credit2 = ACredit2, Credit3 = ACredit3, Credit4 = ACredit4, Credit5 = ACredit5, Credit6 = ACredit6, Credit7 = ACredit7, Credit8 = ACredit8, Credit9 = ACredit9, Credit10 = ACredit10, Credit11 = ACredit11, Credit12 = ACredit12, Credit13 = ACredit13, Credit14 = ACredit14, Credit15 = ACredit15, Credit16 = ACredit16, Credit17 = ACredit17, Credit18 = ACredit18, " +
				"Debit1 = ADebit1, Debit2 = ADebit2, Debit3 = ADebit3, Debit4 = ADebit4, Debit5 = ADebit5, Debit6 = ADebit6, Debit7 = ADebit7, Debit8 = ADebit8, Debit9 = ADebit9, Debit10 = ADebit10, Debit11 = ADebit11, Debit12 = ADebit12, Debit13 = ADebit13, Debit14 = ADebit14, Debit15 = ADebit15, Debit16 = ADebit16, Debit17 = ADebit17, Debit18 = ADebit18, " +
				"Unknown1 = AUnknown1, Unknown2 = AUnknown2, Unknown3 = AUnknown3, Unknown4 = AUnknown4, Unknown5 = AUnknown5, Unknown6 = AUnknown6, Unknown7 = AUnknown7, Unknown8 = AUnknown8, Unknown9 = AUnknown9, Unknown10 = AUnknown10, Unknown11 = AUnknown11, Unknown12 = AUnknown12, Unknown13 = AUnknown13, Unknown14 = AUnknown14, Unknown15 = AUnknown15, Unknown16 = AUnknown16, Unknown17 = AUnknown17, Unknown18 = AUnknown18, " +
				"OpeningQuantity = AOpeningQuantity, ClosingQuantity = AClosingQuantity %s WHERE UniqueId = AUniqueId;", "UpdateBalances", _SPSQL, _UpdateList);

				// Create the 'InsertIntoAccountingObjectBalances'-stored procedure.
				_AccDb.ExtendedTableList.GetExtendedSPSQL(ref _SPSQL, ref _ColumnList, ref _ValueList, ref _UpdateList, "AccountingObjectBalances");
				// Insert for AccountingObjectBalances, using the extension strings fetched for
				// that table. The three foreign keys require the year, account and object to exist
				// already.
				_AccDb.CreateSP("CREATE PROCEDURE %s (AUniqueId INTEGER, AFinancialYearUniqueId INTEGER, AAccountUniqueId INTEGER, AAccountingObjectUniqueId INTEGER, AOpeningBalance MONEY %s ) AS INSERT INTO AccountingObjectBalances (UniqueId, FinancialYearUniqueId, AccountUniqueId, AccountingObjectUniqueId, OpeningBalance %s) VALUES (AUniqueId, AFinancialYearUniqueId,AAccountUniqueId, AAccountingObjectUniqueId, AOpeningBalance %s);", "InsertAccountingObjectBalances", _SPSQL, _ColumnList, _ValueList);
				// Only OpeningBalance and extension columns can be changed. The year, account and
				// object links stay as inserted.
				_AccDb.CreateSP("CREATE PROCEDURE %s (AUniqueId INTEGER,AOpeningBalance MONEY %s) AS UPDATE AccountingObjectBalances SET OpeningBalance = AOpeningBalance  %s WHERE UniqueId = AUniqueId;", "UpdateAccountingObjectBalances", _SPSQL, _UpdateList);

				// Parameters are ordered year, account, object. Nothing in this method makes that
				// combination unique, so callers receive every matching row.
				_AccDb.CreateSP("CREATE PROCEDURE %s (AFinancialYearUniqueId INTEGER, AAccountUniqueId INTEGER, AAccountingObjectUniqueId INTEGER) AS SELECT * FROM AccountingObjectBalances WHERE AccountUniqueId = AAccountUniqueId AND FinancialYearUniqueId = AFinancialYearUniqueId AND AccountingObjectUniqueId = AAccountingObjectUniqueId;", "SelectFromAccountingObjectBalances");

				// The parameter order here is account first, then year, the reverse of the
				// procedure above. Callers passing positional parameters must follow each
				// procedure's own order.
				_AccDb.CreateSP("CREATE PROCEDURE %s (AAccountUniqueId INTEGER, AFinancialYearUniqueId INTEGER) AS SELECT * FROM Balances WHERE AccountUniqueId = AAccountUniqueId AND FinancialYearUniqueId = AFinancialYearUniqueId;", "SelectFromBalances");

				// Create the Indexes.
				for(_Index = 0; _Index <= _AccDb.ExtendedTableList.IndexListSQL.Count - 1; _Index++)
				{
					// Empty entries in IndexListSQL are skipped, so only non-empty statements
					// reach CreateIndex.
					if (_AccDb.ExtendedTableList.IndexListSQL[_Index] != SysUtils.EmptyStr)
					{
						// These indexes are created after all tables and procedures exist, so an
						// index on any extended column has its table in place.
						_AccDb.CreateIndex(_AccDb.ExtendedTableList.IndexListSQL[_Index]);
					}
				}
				// Reached only when every statement above succeeded.
				Result = true;
			}
			catch (Exception)
			{
				// The exception is discarded, and the method undoes none of the tables, indexes or
				// procedures already created.
				Result = false;
			}

			// Returns true after a complete build and false after any caught exception.
			return Result;
		}
	}
}
