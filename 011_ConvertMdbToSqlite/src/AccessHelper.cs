/*
 * Wraps one OLE DB connection to an Access database file, opened with the Jet provider in the
 * constructor and kept open until CloseConnection. In the Access-to-SQLite direction SqliteHelper
 * only reads through it: table names, column metadata, default and nullability maps, foreign keys
 * and indexes rebuild the schema, and GetTable then supplies each table's rows. In the reverse
 * direction FillTable reads a table from a SqliteHelper and writes each row back through
 * InsertRowSql, which builds literal SQL text. Every query and command runs on the one shared
 * connection, so the constructor must have succeeded before any other method is called.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace ConvertMdbToSqlite
{
    public class AccessHelper
    {
        private OleDbConnection _conn;
        private string _dbName;
        private string _password;

        /// <summary>
        /// Opens the connection at once, so an unreachable file or a wrong password surfaces here
        /// rather than on the first query.
        /// </summary>
        public AccessHelper(string dbPath, string password)
        {
            string provider = "Microsoft.Jet.OLEDB.4.0";
            _dbName = dbPath;
            _password = password;

            // The password goes into the Jet-specific "Database Password" key, which is needed for
            // files protected with a database password.
            _conn = new OleDbConnection($"Provider={provider};Data Source={dbPath};Jet OLEDB:Database Password={password}");
            _conn.Open();
            // A second guard after Open: if the connection is still not open for any reason,
            // construction fails with a plain exception instead of returning an unusable helper.
            if (_conn.State != ConnectionState.Open)
            {
                throw new Exception("Unable to open Access database.");
            }
        }

        public List<string> GetTableNames()
        {
            var retVal = new List<string>();

            // This only returns tables:
            string[] restrictions = { null, null, null, "Table" };
            DataTable userTables = null;
            // The fourth restriction filters the schema on TABLE_TYPE, which leaves out views and
            // system tables.
            userTables = _conn.GetSchema("Tables", restrictions);

            for (int i = 0; i < userTables.Rows.Count; i++)
            {
                // Position 2 of each schema row holds the table name.
                retVal.Add(userTables.Rows[i][2].ToString());
            }

            return retVal;
        }


        /// <summary>
        /// Loads the whole table into memory in one Fill. The name is placed into the SQL unquoted,
        /// so it must be a plain identifier.
        /// </summary>
        public DataTable GetTable(string name)
        {
            var retVal = new DataTable();
            var adapter = new OleDbDataAdapter($"SELECT * FROM {name}", _conn);
            adapter.Fill(retVal);

            return retVal;
        }

        public DataTable GetForeignKeys(string tableName)
        {
            var restrictions = new string[6];
            // Slot 5 of the foreign-key restrictions is the foreign-key table, so the result lists
            // the keys declared on tableName, not the keys that point at it.
            restrictions[5] = tableName;
            return _conn.GetOleDbSchemaTable(OleDbSchemaGuid.Foreign_Keys, restrictions);
        }

        public IEnumerable<IGrouping<string, DataRow>> GetIndexes(string tableName)
        {
            var restrictions = new string[3];
            // All restrictions are null, so this fetches the index rows of every table, and the
            // filter below keeps only tableName's rows.
            var s = _conn.GetOleDbSchemaTable(OleDbSchemaGuid.Indexes, restrictions);
            var res = s.AsEnumerable().Where(x => (string)x.ItemArray[2] == tableName).ToList();
            // Each index has one schema row per column, and grouping on position 5 (the index
            // name) gathers them. For example, an index over two columns gives one group with two
            // rows.
            return res.GroupBy(x => (string)x.ItemArray[5]);
        }
        public DataTable GetTableMetadata(string tableName)
        {
            using (var cmd = new OleDbCommand($"SELECT * FROM {tableName}", _conn))
            {
                // SchemaOnly returns column descriptions without reading any data rows, so this
                // stays cheap even for large tables.
                using (var reader = cmd.ExecuteReader(CommandBehavior.SchemaOnly))
                {
                    return reader.GetSchemaTable();
                }
            }
        }

        /// <summary>
        /// Drops each index on table except those whose names start with "PK" or "FK", which are
        /// left in place.
        /// </summary>
        private void RemoveIndexes(string table, IEnumerable<IGrouping<string, DataRow>> indexes)
        {
            foreach (var index in indexes)
            {
                // The prefix test is case-sensitive, so a name such as "pk_x" is not skipped.
                if(index.Key.StartsWith("PK") || index.Key.StartsWith("FK"))
                {
                    continue;
                }

                var sql = $"DROP INDEX {index.Key} ON {table}";
                ExecuteCommand(sql);
            }
        }

        /// <summary>
        /// Recreates the non-"PK"/"FK" indexes from the same grouped schema rows, using the same
        /// column positions as CreateIndexesForTable in SqliteHelper.
        /// </summary>
        private void RestoreIndexes(string table, IEnumerable<IGrouping<string, DataRow>> indexes)
        {
            foreach(var index in indexes)
            {
                if (index.Key.StartsWith("PK") || index.Key.StartsWith("FK"))
                {
                    continue;
                }

                var cur = index.ToList();
                var r = cur[0];
                // Uniqueness is read from the first row only, since every row of a group describes
                // the same index.
                var uniqueString = (bool)r[7] ? "UNIQUE " : "";

                var cols = "";
                foreach(var c in index)
                {
                    if(cols != "")
                    {
                        cols += ", ";
                    }
                    // Position 17 is the column name, and the rows are appended in group order.
                    // For example, columns A then B give "A, B".
                    cols += (string)c.ItemArray[17];
                }

                var sql = $"CREATE {uniqueString}INDEX {(string)r.ItemArray[5]} on {table}({cols})";
                ExecuteCommand(sql);
            }
        }

        public static void CreateTemplateCopy(string outputPath, string template)
        {
            // The true flag overwrites an existing file at outputPath.
            System.IO.File.Copy(template, outputPath, true);
        }

        /// <summary>
        /// Reads the whole SQLite table first, then inserts it row by row with no transaction, so a
        /// failure partway leaves the earlier rows in the Access file.
        /// </summary>
        public void FillTable(string table, SqliteHelper source)
        {
            DataTable tbl = source.GetTable(table);
            foreach (DataRow r in tbl.Rows)
            {
                InsertRowSql(r, table);
            }
            // One dot per finished table serves as progress output.
            Console.Write(".");
        }

        private void RemoveForeignKeys(string table, DataTable foreignKeys)
        {
            foreach (DataRow r in foreignKeys.Rows)
            {
                // Position 16 of a foreign-key schema row is the constraint name.
                var sql = $"ALTER TABLE {table} DROP CONSTRAINT {r.ItemArray[16]?.ToString()}";
                ExecuteCommand(sql);
            }
        }

        private void RestoreForeignKeys(string table, DataTable foreignKeys)
        {
            foreach (DataRow r in foreignKeys.Rows)
            {
                // Rebuilds each constraint from the schema row: position 9 is the referencing
                // column, and positions 2 and 3 are the referenced table and column.
                var sql = $"ALTER TABLE {table} ADD CONSTRAINT {r.ItemArray[16]?.ToString()} FOREIGN KEY ({r.ItemArray[9]?.ToString()}) REFERENCES {r.ItemArray[2]?.ToString()} ({r.ItemArray[3]?.ToString()})";
                ExecuteCommand(sql);
            }

        }

        public Dictionary<string, string> GetDefaultValuesForTable(string table)
        {
            var dict = new Dictionary<string, string>();
            // Restriction slot 2 is the table name, so only that table's columns come back, one
            // row per column.
            var adapter = _conn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, table, null });
            foreach(DataRow r in adapter.Rows)
            {
                var def = r["COLUMN_DEFAULT"];
                var name = r["COLUMN_NAME"];
                // A missing default is stored as an empty string, which CreateTables treats the
                // same as no default.
                if (def is DBNull)
                    dict.Add((string)name, "");
                else
                    dict.Add((string)name, (string)def);
            }

            return dict;
        }
        public Dictionary<string, bool> GetIsNullableForTable(string table)
        {
            var dict = new Dictionary<string, bool>();
            var adapter = _conn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, table, null });
            foreach (DataRow r in adapter.Rows)
            {
                var def = r["IS_NULLABLE"];
                var name = r["COLUMN_NAME"];
                // IS_NULLABLE comes back as a boolean here. The cast requires a non-null value.
                if((bool)def)
                    dict.Add((string)name, true);
                else
                    dict.Add((string)name, false);
            }

            return dict;
        }

        /// <summary>
        /// Builds one INSERT with the values written as SQL literals. The column list and the
        /// values both follow the DataTable's column order, so the two line up position by
        /// position.
        /// </summary>
        public void InsertRowSql(DataRow sourceRow, string targetTable)
        {
            var cmdText = $"insert into {targetTable} (";
            foreach (DataColumn c in sourceRow.Table.Columns)
            {
                cmdText = cmdText + c.ColumnName + ",";
            }

            cmdText = cmdText.TrimEnd(new char[] { ',' });
            cmdText += ") values (";
            foreach (object p in sourceRow.ItemArray)
            {
                    var value = "";
                    if(p is byte[])
                    {
                        // Byte arrays become a hex literal. For example, bytes 0A and FF become
                        // 0x0AFF once BitConverter's dashes are removed.
                        value = "0x" + BitConverter.ToString((byte[])p).Replace("-", "");
                    }
                    else if(p is bool)
                    {
                        // Booleans are written as the quoted text '1' or '0'.
                        value = (bool)p ? "'1'" : "'0'";
                    }
                    else if(p is DBNull)
                    {
                        value = "NULL";
                    }
                    else
                    {
                        // Single quotes are doubled to stay inside the literal. For example,
                        // O'Brien becomes 'O''Brien'.
                        value = "'" + p.ToString().Replace("'", "''") + "'";

                        // Access is SERIOUSLY failing trying to parse out the SQL... Simple solution is to deny anything it thinks is SQL keywords.
                        value = value.Replace("DROP TABLE", "").Replace("INSERT INTO", "").Replace("DELETE FROM", "").Replace("DELETE *", "");
                    }

                    cmdText = cmdText + value + ",";
                
            }
            // TrimEnd strips the comma left after the last value before the list is closed.
            cmdText = cmdText.TrimEnd(new char[] { ',' }) + ")";

            ExecuteCommand(cmdText);
        }
        public void InsertRowParams(DataRow sourceRow, string targetTable)
        {
            var cmdText = $"insert into {targetTable} (";
            var paramNames = new List<string>();
            foreach (DataColumn c in sourceRow.Table.Columns)
            {
                cmdText = cmdText + c.ColumnName + ",";
                paramNames.Add("@" + c.ColumnName);
            }

            cmdText = cmdText.TrimEnd(new char[] { ',' });
            cmdText += ") values (";
            foreach (var p in paramNames)
            {
                cmdText = cmdText + p + ",";
            }

            cmdText = cmdText.TrimEnd(new char[] { ',' }) + ")";
            var allVals = "";
            foreach (var p in sourceRow.ItemArray)
            {
                allVals = allVals + "," + p.ToString();
            }

            // The ItemArray order matches paramNames, which matters because OLE DB binds
            // parameters by position rather than by name.
            ExecuteCommand(cmdText, paramNames.ToArray(), sourceRow.ItemArray);
        }


        public int ExecuteCommand(string sql)
        {

            var cmd = new OleDbCommand(sql, _conn);
            return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// paramNames and values are indexed together, so values needs at least as many entries as
        /// paramNames.
        /// </summary>
        public int ExecuteCommand(string sql, string[] paramNames, object[] values)
        {
            OleDbCommand cmd = new OleDbCommand(sql, _conn);
            for (int i = 0; i < paramNames.Length; i++)
            {
                if (values[i] is decimal)
                {
                    // Decimals are bound as Access Currency.
                    cmd.Parameters.Add(paramNames[i], OleDbType.Currency).Value = values[i];
                }
                else if (values[i] is Int64)
                {
                    // 64-bit integers are narrowed to a 32-bit Integer, and Convert.ToInt32 throws
                    // OverflowException for values outside the int range.
                    cmd.Parameters.Add(paramNames[i], OleDbType.Integer).Value = Convert.ToInt32(values[i]);
                }
                else
                {
                    // Every other type lets AddWithValue infer the OLE DB type from the value.
                    cmd.Parameters.AddWithValue(paramNames[i], values[i]);
                }
            }

            return cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Only closes the connection; the helper is not usable afterwards.
        /// </summary>
        public void CloseConnection()
        {
            if(_conn != null)
            {
                _conn.Close();
            }
        }
    }
}
