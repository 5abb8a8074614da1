using System.Collections.Generic;
using System.Data.Common;
using Borland.Delphi;
using AccountsDbUnit;

namespace MakeJournalEntryIdsUniqueUnit
{
    /// <summary>
    /// Gives the journal entries that share one original id (the id as it came in; empty: none) within one journal and one
    /// financial year ids of their own: the first (lowest UniqueId) keeps its id, each further one gets "original-2",
    /// "original-3" ... (the next number not taken in that journal and year). The renaming scheme is shown nowhere; this is the plainest reading.
    /// </summary>
    [TUnitName("MakeJournalEntryIdsUniqueUnit")]
    public class TMakeJournalEntryIdsUnique
    {
        const string SelectEntriesOfJournalInYear =
            "SELECT JournalEntries.UniqueId, JournalEntries.JournalEntryId, JournalEntries.JournalEntryOriginalId FROM JournalEntries " +
            "INNER JOIN Periods ON Periods.UniqueId = JournalEntries.PeriodUniqueId " +
            "WHERE JournalEntries.JournalUniqueId = ? AND Periods.FinancialYearUniqueId = ? ORDER BY JournalEntries.UniqueId";

        /// <summary>Every journal within the financial year (every year for -1).</summary>
        public static void MakeJournalEntryIdsUniqueWithinJournalsWithinYears(TAccountsDatabase ADB, int AFinancialYearUniqueId)
        {
            var Pairs = new List<int[]>();
            string SQL = "SELECT DISTINCT JournalEntries.JournalUniqueId, Periods.FinancialYearUniqueId FROM JournalEntries " +
                "INNER JOIN Periods ON Periods.UniqueId = JournalEntries.PeriodUniqueId";
            using (DbDataReader Reader = AFinancialYearUniqueId == -1 ? ADB.InitDataReader(SQL)
                : ADB.InitDataReader(SQL + " WHERE Periods.FinancialYearUniqueId = ?", AFinancialYearUniqueId))
                while (Reader.Read())
                    Pairs.Add(new[] { System.Convert.ToInt32(Reader[0]), System.Convert.ToInt32(Reader[1]) });
            foreach (int[] Pair in Pairs)
                MakeUnique(ADB, Pair[0], Pair[1], null);
        }

        /// <summary>The entries with this original id in the journal within the financial year of the period.</summary>
        public static void ForOneMakeJournalEntryIdsUniqueWithinJournalWithinYear(TAccountsDatabase ADB, string AJournalEntryOriginalId, int AJournalUniqueId, int APeriodUniqueId)
        {
            int YearId = ADB.ExecuteIntScalar("SELECT FinancialYearUniqueId FROM Periods WHERE UniqueId = ?", APeriodUniqueId);
            MakeUnique(ADB, AJournalUniqueId, YearId, AJournalEntryOriginalId);
        }

        /// <summary>The entries sharing this journal entry's original id in its journal and year.</summary>
        public static void ForOneMakeJournalEntryIdsUniqueWithinJournalWithinYear(TAccountsDatabase ADB, int AJournalEntryUniqueId)
        {
            string OriginalId = null;
            int JournalId = 0, PeriodId = 0;
            using (DbDataReader Reader = ADB.InitDataReader("SELECT JournalEntryOriginalId, JournalUniqueId, PeriodUniqueId FROM JournalEntries WHERE UniqueId = ?", AJournalEntryUniqueId))
                if (Reader.Read())
                {
                    OriginalId = System.Convert.ToString(Reader[0]);
                    JournalId = System.Convert.ToInt32(Reader[1]);
                    PeriodId = System.Convert.ToInt32(Reader[2]);
                }
            if (OriginalId != null)
                ForOneMakeJournalEntryIdsUniqueWithinJournalWithinYear(ADB, OriginalId, JournalId, PeriodId);
        }

        static void MakeUnique(TAccountsDatabase ADB, int AJournalUniqueId, int AFinancialYearUniqueId, string AOnlyOriginalId)
        {
            var Rows = new List<KeyValuePair<int, string>>();
            var Taken = new HashSet<string>();
            using (DbDataReader Reader = ADB.InitDataReader(SelectEntriesOfJournalInYear, AJournalUniqueId, AFinancialYearUniqueId))
                while (Reader.Read())
                {
                    Taken.Add(System.Convert.ToString(Reader[1]));
                    Rows.Add(new KeyValuePair<int, string>(System.Convert.ToInt32(Reader[0]), System.Convert.ToString(Reader[2])));
                }
            var Seen = new HashSet<string>();
            foreach (KeyValuePair<int, string> Row in Rows)
            {
                if (Row.Value.Length == 0 || (AOnlyOriginalId != null && Row.Value != AOnlyOriginalId))
                    continue;
                if (Seen.Add(Row.Value))
                    continue;
                int N = 2;
                while (Taken.Contains(Row.Value + "-" + N))
                    N++;
                string NewId = Row.Value + "-" + N;
                Taken.Add(NewId);
                ADB.ExecuteNonQueryCommand("UPDATE JournalEntries SET JournalEntryId = ? WHERE UniqueId = ?", NewId, Row.Key);
            }
        }
    }
}
