namespace SQLiteAmDbUnit
{
    /// <summary>
    /// The stored procedures the Access engine creates (TJetAmDb), as the parameterised queries the SQLite engine runs
    /// in their place: one positional parameter per procedure parameter, in the procedure's order.
    /// </summary>
    public partial class TSQLiteAmDb
    {
        // The ledger-entry info of a year or period: per account, the sum of its negative (type 0) and positive (1)
        // amounts of journal entries of no origin, and of its negative (2) and positive (3) amounts of entries of an
        // origin; amounts of zero count in none.
        const string SQL_LedgerEntryInfo =
            "SELECT LE.AccountUniqueId, SUM(LE.Amount), " +
            "(CASE WHEN JEO.UniqueId <> 0 THEN 2 ELSE 0 END) + (CASE WHEN LE.Amount > 0 THEN 1 ELSE 0 END) AS LedgerEntryType " +
            "FROM JournalEntryOrigins JEO INNER JOIN JournalEntries JE ON JEO.UniqueId = JE.JournalEntryOriginUniqueId " +
            "INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId ";
        const string SQL_LedgerEntryInfoGroup = " AND LE.Amount <> 0 GROUP BY LE.AccountUniqueId, LedgerEntryType;";

        /// <summary>The query that stands for the stored procedure AName; null for a procedure it has none for.</summary>
        public static string GetStoredProcSQL(string AName)
        {
            switch (AName)
            {
                case "SelectUniqueIdFromJournals":
                    return "SELECT UniqueId FROM Journals WHERE JournalId = ?;";
                case "SelectUniqueIdFromPeriodsByDate":
                    return "SELECT UniqueId FROM Periods WHERE ? BETWEEN BeginDate AND EndDate;";
                case "InsertIntoJournalEntryOrigins":
                    return "INSERT INTO JournalEntryOrigins (UniqueId, ApplicationId, Description) VALUES (?, ?, ?);";
                case "SelectFYearLedgerEntryInfo":
                    return SQL_LedgerEntryInfo + "INNER JOIN Periods P ON P.UniqueId = JE.PeriodUniqueId WHERE P.FinancialYearUniqueId = ?" + SQL_LedgerEntryInfoGroup;
                case "SelectFYearLedgerEntryInfoAccount":
                    return SQL_LedgerEntryInfo + "INNER JOIN Periods P ON P.UniqueId = JE.PeriodUniqueId WHERE P.FinancialYearUniqueId = ? AND LE.AccountUniqueId = ?" + SQL_LedgerEntryInfoGroup;
                case "SelectPeriodLedgerEntryInfo":
                    return SQL_LedgerEntryInfo + "WHERE JE.PeriodUniqueId = ?" + SQL_LedgerEntryInfoGroup;
                case "SelectPeriodLedgerEntryInfoAccount":
                    return SQL_LedgerEntryInfo + "WHERE JE.PeriodUniqueId = ? AND LE.AccountUniqueId = ?" + SQL_LedgerEntryInfoGroup;
            }
            return null;
        }

        /// <summary>
        /// The query that stands for the insert procedure AName of a table with extended columns: its own parameters, then
        /// one per extended column of AExtendedColumns; null for a procedure it has none for.
        /// </summary>
        public static string GetStoredProcSQL(string AName, string[] AExtendedColumns)
        {
            string Columns = "", Values = "";
            foreach (string Column in AExtendedColumns)
            {
                Columns += ", " + Column;
                Values += ", ?";
            }
            switch (AName)
            {
                case "InsertIntoLedgerEntryObjectAssociations":
                    return "INSERT INTO LedgerEntryObjectAssociations (LedgerEntryUniqueId, AccountingObjectUniqueId" + Columns + ") VALUES (?, ?" + Values + ");";
            }
            return null;
        }
    }
}
