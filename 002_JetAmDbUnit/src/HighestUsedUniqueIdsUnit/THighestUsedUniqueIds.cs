using System;
using Borland.Delphi;
using AccountsDbUnit;

namespace HighestUsedUniqueIdsUnit
{
    /// <summary>
    /// The table HighestUsedUniqueIds: for each table of TUniqueIdName, the highest unique id used
    /// so far (one row each, named as the enum value).
    /// </summary>
    [TUnitName("HighestUsedUniqueIdsUnit")]
    public class THighestUsedUniqueIds
    {
        internal static string TableOf(TUniqueIdName AName)
        {
            switch (AName)
            {
                case TUniqueIdName.uinJournalEntryOrigin: return "JournalEntryOrigins";
                default: return "Balances";
            }
        }

        /// <summary>Creates the table, with each name's row at the highest unique id its table holds.</summary>
        public static void CreateTable(object ADB)
        {
            TAccountsDatabase DB = (TAccountsDatabase)ADB;
            if (DB.IsSQLiteDb())
                DB.ExecuteNonQueryCommand("CREATE TABLE HighestUsedUniqueIds (UniqueIdName varchar(500) NOT NULL PRIMARY KEY, HighestUsedUniqueId int NOT NULL)");
            else
                DB.ExecuteNonQueryCommand("CREATE TABLE HighestUsedUniqueIds (UniqueIdName TEXT(50) WITH COMP NOT NULL CONSTRAINT PK_HighestUsedUniqueIds PRIMARY KEY, HighestUsedUniqueId INTEGER NOT NULL);");
            foreach (TUniqueIdName Name in Enum.GetValues(typeof(TUniqueIdName)))
                DB.ExecuteNonQueryCommand("INSERT INTO HighestUsedUniqueIds (UniqueIdName, HighestUsedUniqueId) VALUES (?, ?);", Name.ToString(), HighestInTable(DB, Name));
        }

        internal static int HighestInTable(TAccountsDatabase DB, TUniqueIdName AName)
        {
            return DB.TableExists(TableOf(AName)) ? DB.ExecuteIntScalar("SELECT MAX(UniqueId) FROM " + TableOf(AName) + ";") : 0;
        }

        /// <summary>Sets the Balances row to the highest unique id of the Balances table (after its rows were copied in).</summary>
        public static void ConvertBalancesUniqueId(SoldaTro.TCyveviaBaseAmDb AAmDb)
        {
            TAccountsDatabase DB = (TAccountsDatabase)AAmDb.FDB;
            DB.ExecuteNonQueryCommand("UPDATE HighestUsedUniqueIds SET HighestUsedUniqueId = ? WHERE UniqueIdName = ?;", HighestInTable(DB, TUniqueIdName.uinBalance), TUniqueIdName.uinBalance.ToString());
        }

        /// <summary>A new unique id for AName's table: one above the highest used, which it becomes.</summary>
        public static int GetNewUniqueId(TAccountsDatabase DB, TUniqueIdName AName)
        {
            DB.ExecuteNonQueryCommand("UPDATE HighestUsedUniqueIds SET HighestUsedUniqueId = HighestUsedUniqueId + 1 WHERE UniqueIdName = ?;", AName.ToString());
            return DB.ExecuteIntScalar("SELECT HighestUsedUniqueId FROM HighestUsedUniqueIds WHERE UniqueIdName = ?;", AName.ToString());
        }
    }
}
