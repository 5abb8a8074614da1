/*
 * Holds one JournalEntryOrigins row. Its values are read column by column from a reader already
 * placed on that row. The class offers only getters, so the values stay as read.
 */
using System.Data.Common;
using Borland.Delphi;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;

namespace AMJournalEntryOriginUnit
{
    /// <summary>A journal entry origin (a row of JournalEntryOrigins).</summary>
    [TUnitName("AMJournalEntryOriginUnit")]
    public class TJournalEntryOrigin : IJournalEntryOrigin
    {
        internal int FUniqueId;
        internal string FApplicationId;
        internal string FDescription;

        /// <summary>
        /// The reader must already be on a row, meaning Read has returned true. This constructor
        /// doesn't advance it.
        /// </summary>
        public TJournalEntryOrigin(DbDataReader AReader)
        {
            FUniqueId = TAccountsDatabase.ReadInt(AReader, "UniqueId");
            FApplicationId = TAccountsDatabase.ReadString(AReader, "ApplicationId");
            FDescription = TAccountsDatabase.ReadString(AReader, "Description");
        }

        public int UniqueId { get { return FUniqueId; } }
        public string ApplicationId { get { return FApplicationId; } }
        public string Description { get { return FDescription; } }
        public int GetUniqueId() { return FUniqueId; }
        public string GetApplicationId() { return FApplicationId; }
        public string GetDescription() { return FDescription; }
    }
}
