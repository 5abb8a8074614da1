/*
 * Checks the MDB-to-SQLite converter's command line and its SQLite helper. Argument errors are
 * tested in-process by invoking the assembly's entry point with Console output captured. The
 * failure path runs the program as its own process with a private temp folder, so its exit code
 * and log file can be checked. The helper test writes, reopens and recreates a database file to
 * show what the create flag does.
 */
using System;
using System.IO;
using ConvertMdbToSqlite;
using Xunit;

namespace ConvertMdbToSqlite.Tests
{
    public class ConvertTests
    {
        // Runs the program's own Main, as the start command does, and returns its exit code and output.
        private static int Run(out string output, params string[] args)
        {
            var writer = new StringWriter();
            var old = Console.Out;
            // Console.Out is swapped before the call and restored in finally, so the output is
            // captured even when Main throws.
            Console.SetOut(writer);
            try
            {
                return (int)typeof(SqliteHelper).Assembly.EntryPoint.Invoke(null, new object[] { args });
            }
            finally
            {
                Console.SetOut(old);
                output = writer.ToString();
            }
        }

        [Theory]
        [InlineData("")]
        [InlineData("regular a.mdb")]
        [InlineData("regular a b c d e f")]
        [InlineData("sideways a.mdb b.db")]
        [InlineData("regular a.mdb b.db pw extra.mdb")]
        [InlineData("reverse a.db b.mdb pw")]
        [InlineData("reverse a.db b.mdb pw t.mdb xls")]
        public void BadArgumentsPrintUsageAndExitOne(string line)
        {
            // Each line is split on spaces into the args; every one of these shapes must be
            // rejected with the usage text and exit code 1.
            var args = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(1, Run(out var output, args));
            Assert.Contains("Usage: ConvertMdbToSqlite", output);
        }

        [Fact]
        public void FailureExitsTwoAndWritesLog()
        {
            // Its own process, as the start command runs it: no Access engine here, so opening the source fails.
            var exe = typeof(SqliteHelper).Assembly.Location;
            var missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".mdb");
            // Under Mono the exe is run through the mono launcher with its path as the first
            // argument; elsewhere it starts on its own.
            var mono = Type.GetType("Mono.Runtime") != null;
            var start = new System.Diagnostics.ProcessStartInfo(mono ? "mono" : exe,
                (mono ? "\"" + exe + "\" " : "") + "regular \"" + missing + "\" \"" + Path.GetTempFileName() + "\"")
            { UseShellExecute = false, RedirectStandardOutput = true };
            // A temp folder of its own, so the log found is this run's.
            var temp = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            // All three variables are set so the temp path resolves to this folder whichever one
            // the runtime reads.
            start.EnvironmentVariables["TMPDIR"] = temp;
            start.EnvironmentVariables["TMP"] = temp;
            start.EnvironmentVariables["TEMP"] = temp;

            using (var process = System.Diagnostics.Process.Start(start))
            {
                // Output is read to the end before waiting, so a full pipe cannot block the child
                // while the test waits for it to exit.
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.Equal(2, process.ExitCode);
                Assert.Contains("Exception", output);
            }
            // The log goes to the temp folder under a ConvertMDB_SQLite_ prefix and must hold the
            // exception text as well.
            Assert.Contains(new DirectoryInfo(temp).GetFiles("ConvertMDB_SQLite_*.log"),
                f => File.ReadAllText(f.FullName).Contains("Exception"));
        }

        [Fact]
        public void SqliteHelperStoresRowsAndDatesAtMidnight()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
            var db = new SqliteHelper(file, true);
            db.ExecuteCommand("create table Periods (Id int, Name varchar(500), Start date)");
            db.ExecuteCommand("insert into Periods (Id, Name, Start) values (@Id, @Name, @Start)",
                new[] { "@Id", "@Name", "@Start" }, new object[] { 7, "P1", new DateTime(2020, 3, 5, 14, 30, 0) });
            db.CloseConnection();

            // Opening without create keeps what is there.
            var again = new SqliteHelper(file, false);
            var table = again.GetTable("Periods");
            again.ExecuteCommand("vacuum");
            again.CloseConnection();

            Assert.Single(table.Rows);
            Assert.Equal("P1", table.Rows[0]["Name"]);
            Assert.Equal(new DateTime(2020, 3, 5), ((DateTime)table.Rows[0]["Start"]).Date);
            Assert.Equal(TimeSpan.Zero, ((DateTime)table.Rows[0]["Start"]).TimeOfDay);

            // create = true starts again from an empty file.
            var fresh = new SqliteHelper(file, true);
            // Reading the table now throws, since create true replaced the earlier file with an
            // empty one.
            Assert.Throws<System.Data.SQLite.SQLiteException>(() => fresh.GetTable("Periods"));
            fresh.CloseConnection();
            File.Delete(file);
        }
    }
}
