namespace SQLiteAmDbUnit
{
    public partial class TSQLiteAmDb
    {
        /// <summary>
        /// Takes the password off the database file before another program reads it. The SQLite engine here opens its
        /// files without a password (its connection sets none), so there is none to take off.
        /// </summary>
        public static void RemovePassword(string ADbPath)
        {
        }

        /// <summary>Puts the password back on the database file; as RemovePassword, the files here carry none.</summary>
        public static void SetPassword(string ADbPath)
        {
        }
    }
}
