using System.Collections.Generic;
using Borland.Delphi;
using Borland.Vcl;

namespace AMExtendedTableInfoUnit
{
    /// <summary>
    /// The extended columns that a database's extended description adds to its tables, and the
    /// extra indexes it asks for. A database made without an extended description has none.
    /// </summary>
    [TUnitName("AMExtendedTableInfoUnit")]
    public partial class TAMExtendedTableList
    {
        internal readonly Dictionary<string, List<KeyValuePair<string, StoredProcedureCacheUnit.TPSParamType>>> FColumns =
            new Dictionary<string, List<KeyValuePair<string, StoredProcedureCacheUnit.TPSParamType>>>(System.StringComparer.OrdinalIgnoreCase);

        /// <summary>The country profile of the extended description ("" without one).</summary>
        public string Country = "";

        /// <summary>The CREATE INDEX statements of the extended description.</summary>
        public TStringList IndexListSQL = new TStringList();

        internal List<KeyValuePair<string, StoredProcedureCacheUnit.TPSParamType>> Columns(string ATableName)
        {
            List<KeyValuePair<string, StoredProcedureCacheUnit.TPSParamType>> Result;
            if (!FColumns.TryGetValue(ATableName, out Result))
                Result = new List<KeyValuePair<string, StoredProcedureCacheUnit.TPSParamType>>();
            return Result;
        }

        static string SqlType(StoredProcedureCacheUnit.TPSParamType AType)
        {
            switch (AType)
            {
                case StoredProcedureCacheUnit.TPSParamType.psptCurrency: return "MONEY";
                case StoredProcedureCacheUnit.TPSParamType.psptString: return "TEXT";
                case StoredProcedureCacheUnit.TPSParamType.psptDateTime: return "DATETIME";
                case StoredProcedureCacheUnit.TPSParamType.psptByte: return "TINYINT";
                case StoredProcedureCacheUnit.TPSParamType.psptBoolean: return "BIT";
                default: return "INTEGER";
            }
        }

        /// <summary>
        /// The pieces a table's stored procedures take for its extended columns, each starting with
        /// a comma when there are any: the parameter declarations, the column list, the value list
        /// and the SET list of an update.
        /// </summary>
        public void GetExtendedSPSQL(ref string ASPSQL, ref string AColumnList, ref string AValueList, ref string AUpdateList, string ATableName)
        {
            ASPSQL = "";
            AColumnList = "";
            AValueList = "";
            AUpdateList = "";
            foreach (var Column in Columns(ATableName))
            {
                ASPSQL += ", A" + Column.Key + " " + SqlType(Column.Value);
                AColumnList += ", " + Column.Key;
                AValueList += ", A" + Column.Key;
                AUpdateList += ", " + Column.Key + " = A" + Column.Key;
            }
        }

        /// <summary>The column definitions a CREATE TABLE of ATableName gets for its extended columns.</summary>
        public string GetExtendedColumnsSQL(string ATableName)
        {
            string Result = "";
            foreach (var Column in Columns(ATableName))
                Result += ", " + Column.Key + " " + SqlType(Column.Value);
            return Result;
        }

        public IEnumerable<StoredProcedureCacheUnit.TPSParamType> GetParamTypes(string ATableName)
        {
            foreach (var Column in Columns(ATableName))
                yield return Column.Value;
        }
    }
}
