/*
 * Loads journal entry origins into memory when the list is made, either all of them or those of
 * one application, ordered by UniqueId. Lookups by UniqueId then scan that list.
 */
using System.Collections.Generic;
using System.Data.Common;
using Borland.Delphi;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;

namespace AMJournalEntryOriginUnit
{
    /// <summary>The journal entry origins a query selects, by UniqueId.</summary>
    [TUnitName("AMJournalEntryOriginUnit")]
    public class TJournalEntryOriginList : IJournalEntryOriginList
    {
        internal readonly List<IJournalEntryOrigin> FItems = new List<IJournalEntryOrigin>();

        public TJournalEntryOriginList(IAccountsManager AAccountsManager, IJournalEntryOriginQuery AQuery, TAccountsDatabase DB)
        {
            // A null ApplicationId counts as "" and selects every origin. Any other value is
            // passed as a parameter and matches that ApplicationId exactly.
            string ApplicationId = AQuery.ApplicationId ?? "";
            DbDataReader Reader = ApplicationId == ""
                ? DB.InitDataReader("SELECT * FROM JournalEntryOrigins ORDER BY UniqueId")
                : DB.InitDataReader("SELECT * FROM JournalEntryOrigins WHERE ApplicationId = ? ORDER BY UniqueId", ApplicationId);
            try
            {
                while (Reader.Read())
                    FItems.Add(new TJournalEntryOrigin(Reader));
            }
            finally
            {
                // The finally block closes the reader even when reading a row throws.
                Reader.Close();
                Reader.Dispose();
            }
        }

        public int Count { get { return FItems.Count; } }
        public IJournalEntryOrigin this[int Index] { get { return FItems[Index]; } }
        public int GetCount() { return FItems.Count; }
        public IJournalEntryOrigin GetJournalEntryOrigin(int Index) { return FItems[Index]; }

        /// <summary>The origin of this UniqueId; nil when the list holds none.</summary>
        public IJournalEntryOrigin GetJournalEntryOriginByUniqueId(int UniqueId)
        {
            // This is a linear scan that returns the first origin with that UniqueId. It returns
            // null when the list is empty or was filtered to another application.
            foreach (IJournalEntryOrigin Origin in FItems)
                if (Origin.UniqueId == UniqueId)
                    return Origin;
            return null;
        }
    }
}
