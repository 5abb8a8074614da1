/*
 * Loads every Periods row a TPeriodQuery selects into memory when the list is built, and then
 * answers lookups by index, date or UniqueId without touching the database again.
 */
using System.Collections.Generic;
using System.Data.Common;
using Borland.Delphi;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;

namespace AMPeriodUnit
{
    /// <summary>The periods a query selects, read when the list is made.</summary>
    [TUnitName("AMPeriodUnit")]
    public class TPeriodList : IPeriodList
    {
        internal readonly List<TPeriod> FItems = new List<TPeriod>();

        /// <summary>An empty list (the cache fills it).</summary>
        internal TPeriodList() { }

        /// <summary>
        /// The query must be a TPeriodQuery; any other IPeriodQuery throws InvalidCastException.
        /// </summary>
        public TPeriodList(IPeriodQuery AQuery, TAccountsDatabase DB)
        {
            List<object> Params = new List<object>();
            // GetSQL fills Params while it builds the text, so ToArray has to run after that call.
            DbDataReader Reader = DB.InitDataReader(((TPeriodQuery)AQuery).GetSQL(Params), Params.ToArray());
            try
            {
                while (Reader.Read())
                    FItems.Add(new TPeriod(Reader));
            }
            finally
            {
                // Closes the reader in every case, including when reading a row throws.
                Reader.Close();
                Reader.Dispose();
            }
        }

        public int Count { get { return FItems.Count; } }
        public IPeriod this[int Index] { get { return FItems[Index]; } }
        public int GetCount() { return FItems.Count; }
        public IPeriod GetPeriod(int Index) { return FItems[Index]; }

        /// <summary>The period holding ADate, or null.</summary>
        public IPeriod GetPeriodByDate(TDateTime ADate)
        {
            // Floor drops the time of day, so 45000.75 becomes 45000 and then matches any period
            // whose BeginDate is at or before 45000 and whose EndDate is at or after it. Both ends
            // are inclusive, and the first period in list order wins.
            double Day = System.Math.Floor((double)ADate);
            foreach (TPeriod Period in FItems)
                if ((double)Period.BeginDate <= Day && Day <= (double)Period.EndDate)
                    return Period;
            return null;
        }

        /// <summary>
        /// Linear scan; returns null when no period has that id.
        /// </summary>
        public IPeriod GetPeriodByUniqueId(int AUniqueId)
        {
            foreach (TPeriod Period in FItems)
                if (Period.UniqueId == AUniqueId)
                    return Period;
            return null;
        }
    }
}
