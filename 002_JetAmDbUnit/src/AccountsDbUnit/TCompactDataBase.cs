using System;
using Borland.Vcl.Units;

namespace AccountsDbUnit
{
    /// <summary>
    /// Compacts an accounts database file in two steps: Prepare keeps a copy of the file in
    /// FTempDbPath, DoCompact compacts the file and removes the copy. When compacting fails, the
    /// copy is put back in place of the file.
    /// </summary>
    abstract class TCompactDataBase
    {
        internal TAccountsDatabase FDB;
        internal string FDbPath;
        internal string FTempDbPath;

        internal TCompactDataBase Init(TAccountsDatabase ADB, string ADbPath)
        {
            FDB = ADB;
            FDbPath = ADbPath;
            FTempDbPath = "";
            return this;
        }

        internal abstract bool Prepare();

        internal abstract bool DoCompact();

        /// <summary>
        /// Returns whether the file was compacted; the database must be closed.
        /// </summary>
        internal bool Execute()
        {
            if (!Prepare())
                return false;
            if (DoCompact())
                return true;
            if (FTempDbPath != "" && SysUtils.FileExists(FTempDbPath))
            {
                System.IO.File.Copy(FTempDbPath, FDbPath, true);
                SysUtils.DeleteFile(FTempDbPath);
            }
            return false;
        }
    }
}
