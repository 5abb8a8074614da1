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
