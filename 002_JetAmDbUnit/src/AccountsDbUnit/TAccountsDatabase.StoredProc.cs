using System;
using System.Data;
using System.Data.Common;

namespace AccountsDbUnit
{
    /// <summary>
    /// Runs the stored procedures of the accounts database: on the Access engine the procedures it created, on SQLite
    /// the engine's query for each (TSQLiteAmDb.GetStoredProcSQL).
    /// </summary>
    public partial class TAccountsDatabase
    {
        internal DbCommand NewStoredProcCommand(string AName, object[] AParams)
        {
            if (IsSQLiteDb())
            {
                string SQL = SQLiteAmDbUnit.TSQLiteAmDb.GetStoredProcSQL(AName);
                if (SQL == null)
                    throw new InvalidOperationException("The accounts database has no procedure " + AName + ".");
                return NewCommand(SQL, AParams);
            }
            DbCommand Cmd = NewCommand(AName, AParams);
            Cmd.CommandType = CommandType.StoredProcedure;
            return Cmd;
        }

        /// <summary>A reader on the rows of the procedure AName; the caller closes it.</summary>
        public DbDataReader InitStoredProc(string AName, object[] AParams)
        {
            return NewStoredProcCommand(AName, AParams).ExecuteReader();
        }

        public int ExecuteStoredProc(string AName, object[] AParams)
        {
            using (DbCommand Cmd = NewStoredProcCommand(AName, AParams))
                return Cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Runs the insert procedure AName of a table with extended columns: AParams, then the values of AExtendedTableInfo's
        /// columns. On SQLite the insert is made from the table's columns (the procedure's name is "InsertInto" + table).
        /// </summary>
        public int ExecuteStoredProc(string AName, object[] AParams, AMExtendedTableInfoUnit.IAMExtendedTableInfo AExtendedTableInfo)
        {
            object[] Params = new object[AParams.Length + AExtendedTableInfo.Values.Length];
            AParams.CopyTo(Params, 0);
            AExtendedTableInfo.Values.CopyTo(Params, AParams.Length);
            if (!IsSQLiteDb())
                return ExecuteStoredProc(AName, Params);
            string SQL = SQLiteAmDbUnit.TSQLiteAmDb.GetStoredProcSQL(AName, AExtendedTableInfo.ColumnNames);
            if (SQL == null)
                throw new InvalidOperationException("The accounts database has no procedure " + AName + ".");
            return ExecuteNonQueryCommand(SQL, Params);
        }

        /// <summary>The rows of the procedure AName, read into a data set (table 0).</summary>
        public DataSet InitStoredProcDataSet(string AName, object[] AParams)
        {
            DataSet Result = new DataSet();
            using (DbCommand Cmd = NewStoredProcCommand(AName, AParams))
            using (DbDataReader Reader = Cmd.ExecuteReader())
                Result.Load(Reader, LoadOption.OverwriteChanges, "Table");
            return Result;
        }
    }
}
