/*
 * Command-line entry point that checks the arguments and runs one of two conversions: "regular"
 * copies an Access database into a new SQLite file, and "reverse" copies a fixed set of tables
 * from a SQLite file into a copy of an Access template. Main times the whole run and maps the
 * outcome to an exit code: 0 on success, 1 after printing usage for bad arguments, and 2 when any
 * exception escapes, after trying to write it to a timestamped log file in the temp folder.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace ConvertMdbToSqlite
{
    class Program
    {
        static int Main(string[] args)
        {
            try
            {
                var sw = new Stopwatch();
                sw.Start();

                Console.WriteLine("Access to SQLite conversion tool..");
                // Arguments are positional: mode, source, target, then optional password, template
                // and database type. Fewer than 3 or more than 6 is rejected before the mode is
                // looked at.
                if (args.Length < 3 || args.Length > 6)
                {
                    Usage();

                    return 1;
                }

                var source = args[1];
                var target = args[2];
                // Without a fourth argument, the built-in default password is used.
                var password = args.Length > 3 ? args[3] : "<default-db-password>";
                var template = args.Length > 4 ? args[4] : "";
                var dbType = args.Length > 5 ? args[5] : "";

                switch (args[0])
                {
                    case "regular":
                        // Regular mode accepts only 3 or 4 arguments, so a template or type
                        // argument is an error here.
                        if (args.Length > 4)
                        {
                            Usage();

                            return 1;
                        }
                        ConvertToSqlite(source, target, password);

                        break;
                    case "reverse":
                        // In practice reverse mode needs all six arguments: with five, dbType is
                        // empty and fails the check. For example, "reverse a.db b.mdb pw t.mdb
                        // acc" passes.
                        if (args.Length < 5 || (dbType != "anl" && dbType != "accounts" && dbType != "acc"))
                        {
                            Usage();

                            return 1;
                        }
                        ConvertToAccess(source, target, password, template, dbType);

                        break;
                    default:
                        Usage();
                        return 1;
                }

                sw.Stop();

                Console.WriteLine("Conversion complete. Time elapsed (ms): " + sw.ElapsedMilliseconds.ToString());

                return 0;
            }
            catch (Exception ex)
            {
                try
                {
                    // The file name carries the current time down to the second, so a later
                    // failure normally writes a new log instead of overwriting an earlier one.
                    using (var sw = File.CreateText(Path.GetTempPath() + $"ConvertMDB_SQLite_{DateTime.Now:yyyyMMdd_HHmmss}.log"))
                    {
                        sw.WriteLine(ex.ToString());

                    }
                }
                catch { } // No reason to cause an exception when catching an exception...
                // The exception is printed to the console even when the log file could not be
                // written.
                Console.WriteLine(ex);

                return 2;
            }


        }

        /// <summary>
        /// The target file is created fresh. Tables and indexes are built before any rows are
        /// copied, and a final VACUUM compacts the SQLite file.
        /// </summary>
        private static void ConvertToSqlite(string source, string target, string password)
        {
            var accessHelper = new AccessHelper(source, password);
            var sqlite = new SqliteHelper(target, true);
            sqlite.CreateTables(accessHelper);
            sqlite.InsertRows(accessHelper);
            sqlite.ExecuteCommand("vacuum");

            accessHelper.CloseConnection();
            sqlite.CloseConnection();
        }

        private static void Usage()
        {
            Console.WriteLine("Usage: ConvertMdbToSqlite [regular|reverse] [source.mdb|source.db] [dest.db|dest.mdb] optionalpassword optionalAccessTemplate.mdb [dbtype:anl|acc]");
            Console.WriteLine("Example converting to sqlite: ConvertMdbToSqlite regular myaccess.mdb mysqlite.db mypassword");
            Console.WriteLine("Example converting to access (accounts): ConvertMdbToSqlite reverse mysqlite.db myaccess.mdb <default-db-password> accounts_template.mdb acc");
            Console.WriteLine("Example converting to access (anlr): ConvertMdbToSqlite reverse mysqlite.db myaccess.mdb anlr anlaggning_template.mdb anl");
        }

        private static void ConvertToAccess(string source, string target, string password, string template, string dbType)
        {
            
            // Copies the template over the target first, so the Access file already holds the
            // tables and the rows are only added to it.
            AccessHelper.CreateTemplateCopy(target, template);
            var accessHelper = new AccessHelper(target, password);
            var sqliteHelper = new SqliteHelper(source, false);
            // Only "anl" picks the single-table branch. "accounts" and "acc" both fall through to
            // the full table list.
            if(dbType == "anl")
            {
                // Anlaggningsregister
                accessHelper.FillTable("AnlrReg", sqliteHelper);
            }
            else
            {
                // Each table is filled completely, and a progress dot printed, before the next one
                // in this list starts.
                accessHelper.FillTable("Accounts", sqliteHelper);
                accessHelper.FillTable("JournalEntryOrigins", sqliteHelper);
                accessHelper.FillTable("FinancialYears", sqliteHelper);
                accessHelper.FillTable("Periods", sqliteHelper);
                accessHelper.FillTable("AccountingObjectTypes", sqliteHelper);
                accessHelper.FillTable("AccountingObjects", sqliteHelper);
                accessHelper.FillTable("Balances", sqliteHelper);
                accessHelper.FillTable("Journals", sqliteHelper);
                accessHelper.FillTable("JournalEntries", sqliteHelper);
                accessHelper.FillTable("LedgerEntries", sqliteHelper);
                accessHelper.FillTable("LedgerEntryObjectAssociations", sqliteHelper);
                accessHelper.FillTable("AccountingObjectBalances", sqliteHelper);
                accessHelper.FillTable("HighestUsedUniqueIds", sqliteHelper);
                accessHelper.FillTable("Miscellaneous", sqliteHelper);


            }
            accessHelper.CloseConnection();
            sqliteHelper.CloseConnection();
            
        }
    }
}
