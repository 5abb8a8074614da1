using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SQLite;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace AccountsDbUnit
{
    /// <summary>
    /// The accounts manager's database: one file, kept either as an Access (Jet) file or as a SQLite
    /// file. The engine's own tables and SQL come from AmDb (TSQLiteAmDb, TJetAmDb); this class
    /// holds the connection, runs the commands and readers with positional (?) parameters, the
    /// transaction, the stored database version and compaction.
    /// </summary>
    [TUnitName("AccountsDbUnit")]
    public partial class TAccountsDatabase : IDisposable
    {
        internal AMConstantsUnit.TGetAccountsManager FGetAccountsManager;
        internal AMNotifierUnit.TAMNotifier FAMNotifier;
        internal string FExtendedDbDescriptionFile;
        internal uint FLocaleID;
        internal AMConstantsUnit.TAMDbType FDbType;
        internal string FDbPath = "";
        internal SoldaTro.TCyveviaBaseAmDb FAmDb;
        internal DbConnection FConnection;
        internal DbTransaction FTransaction;
        internal StoredProcedureCacheUnit.TStoredProcedureCache FSPCache = new StoredProcedureCacheUnit.TStoredProcedureCache();
        internal AMExtendedTableInfoUnit.TAMExtendedTableList FExtendedTableList = new AMExtendedTableInfoUnit.TAMExtendedTableList();
        protected internal bool Disposed_;

        static TAccountsDatabase()
        {
            // The SQLite file compares and matches text as the Access file does: without regard to
            // case, also for letters outside ASCII.
            SQLiteFunction.RegisterFunction(typeof(TSortingOverride));
            SQLiteFunction.RegisterFunction(typeof(TUpperOverride));
            SQLiteFunction.RegisterFunction(typeof(TLowerOverride));
            SQLiteFunction.RegisterFunction(typeof(TLikeOverride));
        }

        public TAccountsDatabase(AMConstantsUnit.TGetAccountsManager AGetAccountsManager, AMNotifierUnit.TAMNotifier AAMNotifier, string AExtendedDbDescriptionFile, uint ALocaleId, AMConstantsUnit.TAMDbType ADbType)
        {
            FGetAccountsManager = AGetAccountsManager;
            FAMNotifier = AAMNotifier;
            FExtendedDbDescriptionFile = AExtendedDbDescriptionFile;
            FLocaleID = ALocaleId;
            FDbType = ADbType;
            if (ADbType == AMConstantsUnit.TAMDbType.adtSQLite)
                FAmDb = new SQLiteAmDbUnit.TSQLiteAmDb(this);
            else
                FAmDb = new JetAmDbUnit.TJetAmDb(this);
        }

        public SoldaTro.TCyveviaBaseAmDb AmDb { get { return FAmDb; } }

        public string DbPath { get { return FDbPath; } }

        public AMConstantsUnit.TAMDbType DbType { get { return FDbType; } }

        public uint LocaleID { get { return FLocaleID; } }

        /// <summary>The extended database description file the database was made with.</summary>
        public string GetExtendedFileName { get { return FExtendedDbDescriptionFile; } }

        public AccountsManagerInterfaceUnit.IAccountsManager AccountsManager { get { return FGetAccountsManager == null ? null : (AccountsManagerInterfaceUnit.IAccountsManager)FGetAccountsManager(); } }

        /// <summary>The parameter types of the database's stored procedures.</summary>
        public StoredProcedureCacheUnit.TStoredProcedureCache SPCache { get { return FSPCache; } }

        /// <summary>The extended columns and indexes of the database's extended description.</summary>
        public AMExtendedTableInfoUnit.TAMExtendedTableList ExtendedTableList { get { return FExtendedTableList; } }

        public bool IsSQLiteDb()
        {
            return FDbType == AMConstantsUnit.TAMDbType.adtSQLite;
        }

        /// <summary>
        /// The connection string of the database file at ADbPath (this database's file when
        /// ADbPath is empty).
        /// </summary>
        public string GetConnectionString(string ADbPath)
        {
            return FAmDb.GetConnectionString(ADbPath);
        }

        internal DbConnection NewConnection(string ADbPath)
        {
            string ConnectionString = GetConnectionString(ADbPath);
            if (IsSQLiteDb())
                return new SQLiteConnection(ConnectionString);
            return new OleDbConnection(ConnectionString);
        }

        /// <summary>
        /// Makes a new, empty database file at AFileName with the engine's tables (a file already
        /// there is replaced). The database is left closed.
        /// </summary>
        public void CreateDatabase(string AFileName)
        {
            if (IsOpen())
                CloseDatabase();
            FDbPath = AFileName;
            if (SysUtils.FileExists(AFileName))
                System.IO.File.Delete(AFileName);
            if (IsSQLiteDb())
                SQLiteConnection.CreateFile(AFileName);
            FAmDb.PreCreateDatabase();
            Connect();
            try
            {
                if (!FAmDb.CreateDatabase())
                    throw new Exception("The accounts database could not be created: " + AFileName);
            }
            finally
            {
                CloseDatabase();
            }
        }

        /// <summary>
        /// Opens the database at AFileName (the last path when AFileName is empty). A database that
        /// was not just created is brought to the engine's current version first.
        /// </summary>
        public void OpenDatabase(bool AJustCreated, string AFileName)
        {
            if (AFileName != "")
                FDbPath = AFileName;
            if (IsOpen())
                CloseDatabase();
            if (!SysUtils.FileExists(FDbPath))
                throw new System.IO.FileNotFoundException("The accounts database does not exist.", FDbPath);
            Connect();
            if (!AJustCreated)
                FAmDb.ConvertDatabase();
        }

        internal void Connect()
        {
            FConnection = NewConnection(FDbPath);
            FConnection.Open();
        }

        public void CloseDatabase()
        {
            if (FConnection == null)
                return;
            if (FTransaction != null)
            {
                FTransaction.Dispose();
                FTransaction = null;
            }
            FConnection.Close();
            FConnection.Dispose();
            FConnection = null;
        }

        public bool IsOpen()
        {
            return (FConnection != null) && (FConnection.State == ConnectionState.Open);
        }

        internal DbCommand NewCommand(string ASQL, object[] AParams)
        {
            if (!IsOpen())
                throw new InvalidOperationException("The accounts database is not open.");
            DbCommand Cmd = FConnection.CreateCommand();
            Cmd.CommandText = ASQL;
            Cmd.Transaction = FTransaction;
            if (AParams != null)
            {
                foreach (object Value in AParams)
                {
                    DbParameter Param = Cmd.CreateParameter();
                    Param.Value = ParamValue(Value);
                    Cmd.Parameters.Add(Param);
                }
            }
            return Cmd;
        }

        /// <summary>The Delphi value types as the data providers take them.</summary>
        internal static object ParamValue(object AValue)
        {
            if (AValue == null)
                return DBNull.Value;
            if (AValue is Currency)
                return (decimal)(Currency)AValue;
            if (AValue is TDateTime)
                return (DateTime)(TDateTime)AValue;
            return AValue;
        }

        /// <summary>Runs a statement with positional parameters; returns the rows affected.</summary>
        public int ExecuteNonQueryCommand(string ASQL, params object[] AParams)
        {
            using (DbCommand Cmd = NewCommand(ASQL, AParams))
                return Cmd.ExecuteNonQuery();
        }

        /// <summary>The first column of the first row as an integer (0 when there is no row).</summary>
        public int ExecuteIntScalar(string ASQL, params object[] AParams)
        {
            using (DbCommand Cmd = NewCommand(ASQL, AParams))
            {
                object Value = Cmd.ExecuteScalar();
                if (Value == null || Value == DBNull.Value)
                    return 0;
                return Convert.ToInt32(Value);
            }
        }

        /// <summary>A reader on a query with positional parameters; the caller closes it.</summary>
        public DbDataReader InitDataReader(string ASQL, params object[] AParams)
        {
            DbCommand Cmd = NewCommand(ASQL, AParams);
            return Cmd.ExecuteReader();
        }

        /// <summary>A data adapter on a query of this database, with the commands to write its rows back.</summary>
        public DbDataAdapter GetDataAdapter(string ASQL)
        {
            DbCommand Cmd = NewCommand(ASQL, null);
            if (IsSQLiteDb())
            {
                SQLiteDataAdapter SQLiteAdapter = new SQLiteDataAdapter((SQLiteCommand)Cmd);
                new SQLiteCommandBuilder(SQLiteAdapter);
                return SQLiteAdapter;
            }
            OleDbDataAdapter Adapter = new OleDbDataAdapter((OleDbCommand)Cmd);
            new OleDbCommandBuilder(Adapter);
            return Adapter;
        }

        /// <summary>
        /// A CREATE TABLE statement from its text up to its last own column (ASQL, without the
        /// closing parenthesis), with the table's extended columns added.
        /// </summary>
        public string GetCreateTableSQL(string ASQL, string ATableName)
        {
            return ASQL + FExtendedTableList.GetExtendedColumnsSQL(ATableName) + ");";
        }

        public void CreateIndex(string ASQL)
        {
            ExecuteNonQueryCommand(ASQL);
        }

        /// <summary>Creates a stored procedure: AFormat filled with AArgs (the first is the procedure's name).</summary>
        public void CreateSP(string AFormat, params object[] AArgs)
        {
            ExecuteNonQueryCommand(SysUtils.Format(AFormat, AArgs));
        }

        public void DropSP(string AName)
        {
            ExecuteNonQueryCommand("DROP PROCEDURE " + AName + ";");
        }

        public void DropTable(string AName)
        {
            ExecuteNonQueryCommand("DROP TABLE " + AName + ";");
        }

        public bool TableExists(string AName)
        {
            if (!IsOpen())
                throw new InvalidOperationException("The accounts database is not open.");
            foreach (DataRow Row in FConnection.GetSchema("Tables").Rows)
            {
                if (string.Equals(Convert.ToString(Row["TABLE_NAME"]), AName, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }

        /// <summary>Keeps the extended description file (when there is one) in the database.</summary>
        public void StoreExtendedDbDescriptionFile()
        {
            if (FExtendedDbDescriptionFile == "" || !SysUtils.FileExists(FExtendedDbDescriptionFile))
                return;
            ExecuteNonQueryCommand("UPDATE Miscellaneous SET ExtendedDbDescriptionBlob = ?;", System.IO.File.ReadAllBytes(FExtendedDbDescriptionFile));
        }

        public int GetNewUniqueId(HighestUsedUniqueIdsUnit.TUniqueIdName AName)
        {
            return HighestUsedUniqueIdsUnit.THighestUsedUniqueIds.GetNewUniqueId(this, AName);
        }

        public void BeginTrans()
        {
            if (!IsOpen())
                throw new InvalidOperationException("The accounts database is not open.");
            FTransaction = FConnection.BeginTransaction();
        }

        public void Commit()
        {
            DbTransaction Transaction = FTransaction;
            FTransaction = null;
            Transaction.Commit();
            Transaction.Dispose();
        }

        public void RollbackTrans()
        {
            DbTransaction Transaction = FTransaction;
            FTransaction = null;
            Transaction.Rollback();
            Transaction.Dispose();
        }

        public bool InTransaction()
        {
            return FTransaction != null;
        }

        /// <summary>The version of the database's schema, kept in the Miscellaneous table.</summary>
        public string GetDataBaseVersion()
        {
            using (DbDataReader Reader = InitDataReader("SELECT DatabaseVersion FROM Miscellaneous;"))
            {
                if (!Reader.Read())
                    return "";
                return Reader.GetString(0);
            }
        }

        public void SetDataBaseVersion(string AVersion)
        {
            if (ExecuteNonQueryCommand("UPDATE Miscellaneous SET DatabaseVersion = ?;", AVersion) == 0)
                ExecuteNonQueryCommand("INSERT INTO Miscellaneous (DatabaseVersion) VALUES (?);", AVersion);
        }

        /// <summary>
        /// The condition under which the balances b1 (this database) and b2 (another) of an account
        /// differ in the first ANumberOfPeriods periods of a year: the opening balance or one of
        /// the periods' debit, credit or unknown amounts.
        /// </summary>
        public string GetBalanceChangeQuery(int ANumberOfPeriods)
        {
            string Result = "(b1.OpeningBalance <> b2.OpeningBalance";
            for (int I = 0; I < ANumberOfPeriods; I++)
            {
                string[] Fields = { AMConstantsUnit.Units.AMConstantsUnit.DebitFieldArray[I], AMConstantsUnit.Units.AMConstantsUnit.CreditFieldArray[I], AMConstantsUnit.Units.AMConstantsUnit.UnknownFieldArray[I] };
                foreach (string Field in Fields)
                    Result += " OR b1." + Field + " <> b2." + Field;
            }
            return Result + ")";
        }

        /// <summary>
        /// Compacts the file (SQLite: vacuum). An open database is closed for it and opened again.
        /// Returns whether the file was compacted.
        /// </summary>
        public bool CompactDatabase()
        {
            bool WasOpen = IsOpen();
            if (WasOpen)
                CloseDatabase();
            try
            {
                // Only the SQLite file's compaction stands in the tree.
                if (!IsSQLiteDb())
                    return false;
                return new TCompactSqliteDataBase().Init(this, FDbPath).Execute();
            }
            finally
            {
                if (WasOpen)
                    Connect();
            }
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                CloseDatabase();
                if (FAmDb != null)
                    FAmDb.Dispose();
                FAmDb = null;
                Disposed_ = true;
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }
}
