/*
 * Owns one SQLite connection and does the SQLite side of both conversions. For Access-to-SQLite,
 * CreateTables must run before InsertRows: it turns each Access table's column metadata, defaults,
 * nullability and foreign keys, read through an AccessHelper, into a CREATE TABLE statement and
 * then adds that table's indexes. InsertRows afterwards copies the rows with parameterized inserts
 * in transactions of up to 1000. For the reverse direction, GetTable hands whole tables to
 * AccessHelper.FillTable. The _indexNames set is shared by every CreateIndexesForTable call on one
 * instance, which is how index names are kept apart across tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace ConvertMdbToSqlite
{
    public class SqliteHelper
    {
        private SQLiteConnection _conn;
        /// <summary>
        /// Case-insensitive, because SQLite compares identifiers without regard to case.
        /// </summary>
        private readonly HashSet<string> _indexNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);


        public SqliteHelper(string filename, bool create)
        {
            if (create)
            {
                // CreateFile makes an empty database file at filename, so a conversion starts from
                // an empty file rather than adding to existing contents.
                SQLiteConnection.CreateFile(filename);
            }

            // DateTimeKind=Utc makes the provider treat stored dates as UTC when it reads them
            // back.
            _conn = new SQLiteConnection($"Data Source={filename};DateTimeKind=Utc;Version=3");
            _conn.Open();
            if (_conn.State != ConnectionState.Open)
            {
                throw new Exception("Unable to open Sqlite database.");
            }
        }

        public int ExecuteCommand(string sql)
        {
            var command = new SQLiteCommand(sql, _conn);
            return command.ExecuteNonQuery();
        }

        public int ExecuteCommand(string sql, string[] paramNames, object[] values)
        {
            var cmd = new SQLiteCommand(sql, _conn);
            for (int i = 0; i < paramNames.Length; i++)
            {
                if(values[i] is DateTime)
                {
                    // Dates keep only their day part: any time of day is written as midnight,
                    // followed by a "Z" suffix.
                    var val = ((DateTime)values[i]).ToString("yyyy-MM-dd 00:00:00") + "Z";
                    cmd.Parameters.AddWithValue(paramNames[i], val);
                }
                else
                    cmd.Parameters.AddWithValue(paramNames[i], values[i]);
            }

            return cmd.ExecuteNonQuery();
        }

        public DataTable GetTable(string name)
        {
            var retVal = new DataTable();
            var adapter = new SQLiteDataAdapter($"SELECT * FROM {name}", _conn);
            adapter.Fill(retVal);

            return retVal;
        }
        /// <summary>
        /// Tables are copied in the order GetTableNames returns them, each one through the batched
        /// path.
        /// </summary>
        public void InsertRows(AccessHelper source)
        {
            foreach (var table in source.GetTableNames())
            {
                InsertRowsInTableInBatches(source, table);
            }
        }
        /// <summary>
        /// Copies a whole table inside a single transaction, unlike the batched version below.
        /// </summary>
        private void InsertRowsInTable(AccessHelper source, string table)
        {
            using (var tbl = source.GetTable(table))
            {
                using (var transaction = _conn.BeginTransaction())
                {
                    foreach (DataRow r in tbl.Rows)
                    {
                        InsertRow(r, table);
                    }

                    transaction.Commit();
                }
            }
        }

        private void InsertRowsInTableInBatches(AccessHelper source, string table)
        {
            int currentIndex = 0;
            using (var tbl = source.GetTable(table))
            {

                // An empty table skips the loop, so no transaction is opened at all.
                while (currentIndex < tbl.Rows.Count)
                {
                    using (var transaction = _conn.BeginTransaction())
                    {
                        // Each transaction covers at most 1000 rows. For example, 2500 rows run as
                        // 1000, 1000 and then 500, with a commit after each batch.
                        var max = Math.Min(1000, tbl.Rows.Count - currentIndex);
                        for (int i = currentIndex; i < currentIndex + max; i++)
                        {

                            InsertRow(tbl.Rows[i], table);
                        }

                        // Advancing by max rather than 1000 ends the loop exactly at Rows.Count on
                        // the last, shorter batch.
                        currentIndex += max;

                        transaction.Commit();
                    }
                }
            }
        }


        private void InsertRow(DataRow sourceRow, string targetTable)
        {
            var cmdText = $"insert into {targetTable} (";
            List<string> paramNames = new List<string>();

            foreach (DataColumn c in sourceRow.Table.Columns)
            {
                cmdText = cmdText + c.ColumnName + ",";
                paramNames.Add("@" + c.ColumnName);
            }

            cmdText = cmdText.TrimEnd(new char[] { ',' });
            cmdText += ") values (";
            foreach(var p in paramNames)
            {
                cmdText = cmdText + p + ",";
            }

            cmdText = cmdText.TrimEnd(new char[] { ',' }) + ")";

            // SQLite binds "@column" parameters by name, and the values are passed in column order
            // to match paramNames.
            ExecuteCommand(cmdText, paramNames.ToArray(), sourceRow.ItemArray);
        }

        public void CreateTables(AccessHelper source)
        {
            var tables = new Queue<string>();
            foreach (var table in source.GetTableNames())
            {
                tables.Enqueue(table);
            }
            while (tables.Count > 0)
            {
                var table = tables.Dequeue();
                var hasGuidAsPrimaryKey = false;
                // All four lookups describe the same table, and the metadata rows decide the
                // column order of the CREATE TABLE.
                var meta = source.GetTableMetadata(table);
                var nullables = source.GetIsNullableForTable(table);
                var defaultValues = source.GetDefaultValuesForTable(table);
                var foreighnKeys = source.GetForeignKeys(table);
                var name = "ColumnName";

                var sql = $"create table {table} (";
                foreach (DataRow r in meta.Rows)
                {
                    var type = "";

                    // temporary hack:
                    defaultValues.TryGetValue((string)r[name], out string def);
                    // A column missing from either map gets a null default and nullable false, so
                    // it is declared NOT NULL.
                    nullables.TryGetValue((string)r[name], out bool nullable);

                    switch (r["DataType"].ToString())
                    {
                        case "System.String":
                            type = "varchar(500)";
                            break;
                        case "System.Decimal":
                            type = "decimal";
                            break;
                        case "System.Int32":
                            type = "int";
                            break;
                        case "System.Byte":
                            type = "int";
                            break;

                        case "System.Boolean":
                            type = "bit";
                            break;
                        case "System.Int16":
                            type = "int";
                            break;
                        case "System.DateTime":
                            type = "date";
                            break;
                        case "System.Byte[]":
                            type = "blob";
                            break;

                        default:
                            // Any Access type outside this mapping aborts the whole schema build
                            // with an exception.
                            throw new Exception("Unsupported datatype: " + r["DataType"].ToString());
                    }

                    // The default text is inserted as is, so an Access default such as 0 or 'x'
                    // appears unchanged after DEFAULT.
                    var defText = string.IsNullOrEmpty(def) ? "" : " DEFAULT " + def + " ";
                    var nullText = nullable ? "" : " NOT NULL ";

                    // Yup, this is hardcoded. I only have one case where we use PK on a non-int column.
                    // Also note that sqlite aint got any types like guid.
                    if ((string)r[name] == "UniqueId")
                    {
                        // This branch ignores nullText and makes the table WITHOUT ROWID, which
                        // SQLite allows only because the table now has a primary key.
                        sql = sql + r[name]?.ToString() + " INTEGER UNIQUE PRIMARY KEY" + defText + ", ";
                        hasGuidAsPrimaryKey = true;
                    }
                    else if((string)r[name] == "Num") // special case for ledgerentries, someone just messed up and used Num as a number...
                    {
                        // Num becomes a text primary key whatever its Access type.
                        sql = sql + r[name]?.ToString() + " TEXT UNIQUE PRIMARY KEY" + defText + ", ";
                    }
                    else
                    {
                        sql = sql + r[name]?.ToString() + " " + type + nullText + defText + ", ";
                    }
                }
                if (foreighnKeys.Rows.Count == 0)
                {
                    // With no foreign keys, the ", " after the last column is cut off. For
                    // example, "(A int , B bit , " becomes "(A int , B bit".
                    sql = sql.Substring(0, sql.Length - 2);
                }
                else
                {
                    // With foreign keys, the trailing ", " after the columns is kept so that the
                    // first constraint follows it, and only later constraints add their own
                    // separator.
                    var first = true;
                    foreach (DataRow r in foreighnKeys.Rows)
                    {
                        if (!first)
                        {
                            sql += ", ";
                        }
                        // Constraint name, referencing column, referenced table and referenced
                        // column are read from schema positions 16, 9, 2 and 3.
                        sql = sql + "CONSTRAINT " + r[16]?.ToString() + " FOREIGN KEY(" + r[9]?.ToString() + ") REFERENCES " + r[2]?.ToString() + "(" + r[3]?.ToString() + ")";

                        // Only constraints on the fixed list below get cascading delete and
                        // update.
                        if(DoesForeignKeyCascade((string)r[16]))
                        {
                            sql += " ON DELETE CASCADE ON UPDATE CASCADE ";
                        }
                        first = false;
                    }
                }

                sql += ")";
                if (hasGuidAsPrimaryKey)
                {
                    sql += "WITHOUT ROWID";
                }
                ExecuteCommand(sql);
                // Indexes are added straight after their table is created, so name clashes are
                // resolved in table order.
                CreateIndexesForTable(source, table);
                
            }
        }

        private bool DoesForeignKeyCascade(string fkName)
        {
            var cascadeFKs = new string[]
            {
                "FK_Periods_FinancialYearUniqueId",
                "FK_JournalEntries_PeriodUniqueId",
                "FK_JournalEntries_JournalUniqueId",
                "FK_JE_JournalEntryOriginUniqueId",
                "FK_LedgerEntries_JournalEntryUniqueId",
                "FK_LedgerEntries_AccountUniqueId",
                "FK_AccountingObjects_AccountingObjectTypeUniqueId",
                "FK_LEOA_LedgerEntryUniqueId",
                "FK_LEOA_AccountingObjectUniqueId",
                "FK_LogItems_LogOccasionUniqueId",
                "FK_Balances_FinancialYearUniqueId",
                "FK_Balances_AccountUniqueId",
                "FK_AccountingObjectBalances_FinancialYearUniqueId",
                "FK_AccountingObjectBalances_AccountUniqueId",

                "FK_AccountingObjectUniqueId_UniqueId" // LARGE HACK..
            };
            // The match is exact and case-sensitive against the listed names.
            return cascadeFKs.Contains(fkName);
        }

        private void CreateIndexesForTable(AccessHelper source, string table)
        {
            // Create indexes:

            var indexes = source.GetIndexes(table);
            
            // One group per index name. Every column row of the group is included, and primary-key
            // indexes are not filtered out here.
            foreach (var x in indexes)
            {
                var cur = x.ToList();
                var r = cur[0];
                var uniqueString = (bool)r[7] ? "UNIQUE " : "";

                var cols = "";
                foreach (var c in x)
                {
                    if (cols != "")
                    {
                        cols += ", ";
                    }
                    cols += (string)c.ItemArray[17];
                }

                // IF NOT EXISTS skips an index name that already exists in the SQLite file instead
                // of failing.
                // SQLite index names are database-wide, so a name another table's index already
                // took gets the table name before it; every other index keeps its own name.
                var name = _indexNames.Add((string)r.ItemArray[5]) ? (string)r.ItemArray[5] : table + "_" + (string)r.ItemArray[5];
                var sql = $"CREATE {uniqueString}INDEX IF NOT EXISTS {name} on {table}({cols})";
                ExecuteCommand(sql);
            }
        }

        /// <summary>
        /// Closing twice is harmless as far as this method goes, since it only checks for a null
        /// connection.
        /// </summary>
        public void CloseConnection()
        {
            if(_conn != null)
            {
                _conn.Close();

                GC.Collect(); // Ensure forced GC cleanup of the connections to release file handles. SQLiteConnection doesnt close the underlying connection unless it's mark for GC...
                GC.WaitForPendingFinalizers();
            }
        }
    }
}
