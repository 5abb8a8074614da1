using System;
using System.Data.Common;
using Borland.Delphi;

namespace AccountsDbUnit
{
    /// <summary>
    /// What the AM objects (years, periods, accounts, journals, entries) share when they read and write their rows:
    /// the next UniqueId of a table (its keys are the program's, not the engine's) and the column values of a reader.
    /// </summary>
    public partial class TAccountsDatabase
    {
        /// <summary>One above the highest UniqueId of ATable (1 for an empty table).</summary>
        public int NextUniqueId(string ATable)
        {
            return ExecuteIntScalar("SELECT MAX(UniqueId) FROM " + ATable) + 1;
        }

        public static int ReadInt(DbDataReader AReader, string AColumn)
        {
            object Value = AReader[AColumn];
            return Value == DBNull.Value ? 0 : Convert.ToInt32(Value);
        }

        public static string ReadString(DbDataReader AReader, string AColumn)
        {
            object Value = AReader[AColumn];
            return Value == DBNull.Value ? "" : Convert.ToString(Value);
        }

        public static TDateTime ReadDate(DbDataReader AReader, string AColumn)
        {
            object Value = AReader[AColumn];
            return Value == DBNull.Value ? (TDateTime)0 : (TDateTime)Convert.ToDateTime(Value);
        }

        public static Currency ReadCurrency(DbDataReader AReader, string AColumn)
        {
            object Value = AReader[AColumn];
            return Value == DBNull.Value ? (Currency)0m : (Currency)Convert.ToDecimal(Value);
        }

        public static bool ReadBool(DbDataReader AReader, string AColumn)
        {
            object Value = AReader[AColumn];
            return Value != DBNull.Value && Convert.ToBoolean(Value);
        }
    }
}
