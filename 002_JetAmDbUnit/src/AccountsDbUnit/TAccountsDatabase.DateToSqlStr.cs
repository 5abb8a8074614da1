using System;
using System.Globalization;
using Borland.Delphi;

namespace AccountsDbUnit
{
    public partial class TAccountsDatabase
    {
        /// <summary>
        /// ADate as a date literal of the engine's SQL: #month/day/year# for Access; for SQLite the quoted text its
        /// provider stores a date parameter as ('yyyy-MM-dd HH:mm:ss'), so that it compares with the stored dates.
        /// </summary>
        public static string DateToSqlStr(AMConstantsUnit.TAMDbType ADbType, TDateTime ADate)
        {
            DateTime Date = (DateTime)ADate;
            if (ADbType == AMConstantsUnit.TAMDbType.adtSQLite)
                return "'" + Date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
            return "#" + Date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#";
        }
    }
}
