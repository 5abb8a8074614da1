using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Borland.Delphi;

namespace ConvertMdbToSQLiteUnit
{
    /// <summary>
    /// The converter the program registers as IConvertMdbToSQLite: it runs the ConvertMdbToSqlite
    /// tool found beside the program ("regular" mode, Access to SQLite). Converting back to Access
    /// needs the tool's Access template file, which the program does not name, so those calls
    /// report that nothing was converted.
    /// </summary>
    [TUnitName("ConvertMdbToSQLiteUnit")]
    public class TConvertMdbToSQLiteMock : IConvertMdbToSQLite
    {
        internal readonly Dictionary<string, Task<string>> FConversions = new Dictionary<string, Task<string>>();

        /// <summary>The tool's path; by default ConvertMdbToSqlite.exe beside this assembly.</summary>
        public string ToolPath = Path.Combine(Path.GetDirectoryName(typeof(TConvertMdbToSQLiteMock).Assembly.Location), "ConvertMdbToSqlite.exe");

        internal bool RunTool(string aFromDBFilename, string aToDBFileName)
        {
            if (!File.Exists(ToolPath) || !File.Exists(aFromDBFilename))
                return false;
            ProcessStartInfo Info = new ProcessStartInfo(ToolPath, "regular \"" + aFromDBFilename + "\" \"" + aToDBFileName + "\"");
            Info.UseShellExecute = false;
            Info.CreateNoWindow = true;
            using (Process Tool = Process.Start(Info))
            {
                Tool.WaitForExit();
                return Tool.ExitCode == 0 && File.Exists(aToDBFileName);
            }
        }

        public bool ConvertMdbToSQLite(string aFromDBFilename, string aToDBFileName, string aDBType)
        {
            return RunTool(aFromDBFilename, aToDBFileName);
        }

        /// <summary>Converts into a temporary file; GetConvertedSQLite waits for it and moves it.</summary>
        public string ConvertMdbToSQLiteAsync(string aFromDBFilename, string aDBType)
        {
            string Identifier = Guid.NewGuid().ToString();
            string TempFile = Path.Combine(Path.GetTempPath(), Identifier + ".db");
            lock (FConversions)
                FConversions[Identifier] = Task.Run(() => RunTool(aFromDBFilename, TempFile) ? TempFile : "");
            return Identifier;
        }

        public bool GetConvertedSQLite(string aIdentifier, string aToDBFilename)
        {
            Task<string> Conversion;
            lock (FConversions)
            {
                if (!FConversions.TryGetValue(aIdentifier, out Conversion))
                    return false;
                FConversions.Remove(aIdentifier);
            }
            string TempFile = Conversion.Result;
            if (TempFile == "")
                return false;
            File.Copy(TempFile, aToDBFilename, true);
            File.Delete(TempFile);
            return true;
        }

        public bool ConvertSQLiteToMdb(string aFromDBFilename, string aToDBFilename, string aDBType)
        {
            return false;
        }

        public string ConvertSQLiteToMdbAsync(string aFromDBFilename, string aDBType)
        {
            return "";
        }

        public bool GetConvertedMdb(string aIdentifier, string aToDBFilename)
        {
            return false;
        }
    }
}
