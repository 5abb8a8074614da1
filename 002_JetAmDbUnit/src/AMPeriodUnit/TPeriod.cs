/*
 * Maps one Periods row to an IPeriod and writes its dates back. The constructor reads the row's
 * columns by name, and the static Modify updates only BeginDate and EndDate.
 */
using System.Data.Common;
using Borland.Delphi;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;

namespace AMPeriodUnit
{
    /// <summary>A period of a financial year (a row of Periods); PeriodNumber is its 0-based order within the year.</summary>
    [TUnitName("AMPeriodUnit")]
    public class TPeriod : IPeriod
    {
        /// <summary>
        /// -1 until the constructor reads the row's UniqueId.
        /// </summary>
        internal int FUniqueId = -1;
        internal int FFinancialYearUniqueId = -1;
        internal int FPeriodNumber;

        public TPeriod(DbDataReader AReader)
        {
            FUniqueId = TAccountsDatabase.ReadInt(AReader, "UniqueId");
            FFinancialYearUniqueId = TAccountsDatabase.ReadInt(AReader, "FinancialYearUniqueId");
            // PeriodNumber comes from the OrderNumberWithinFinancialYear column.
            FPeriodNumber = TAccountsDatabase.ReadInt(AReader, "OrderNumberWithinFinancialYear");
            BeginDate = TAccountsDatabase.ReadDate(AReader, "BeginDate");
            EndDate = TAccountsDatabase.ReadDate(AReader, "EndDate");
        }

        public int UniqueId { get { return FUniqueId; } }
        public int FinancialYearUniqueId { get { return FFinancialYearUniqueId; } }
        public int PeriodNumber { get { return FPeriodNumber; } }
        public TDateTime BeginDate { get; set; }
        public TDateTime EndDate { get; set; }
        public int GetPeriodNumber() { return FPeriodNumber; }
        public TDateTime GetBeginDate() { return BeginDate; }
        public TDateTime GetEndDate() { return EndDate; }

        /// <summary>Stores the period's dates.</summary>
        public static void Modify(IPeriod APeriod, TAccountsDatabase DB)
        {
            // Accepts only a TPeriod; any other IPeriod implementation throws InvalidCastException
            // here.
            TPeriod Period = (TPeriod)APeriod;
            // Arguments follow the order of the "?" marks: the two dates, then the row's UniqueId.
            // The year and the order number are left as stored.
            DB.ExecuteNonQueryCommand("UPDATE Periods SET BeginDate = ?, EndDate = ? WHERE UniqueId = ?", Period.BeginDate, Period.EndDate, Period.FUniqueId);
        }
    }
}
