using System;
using System.Data.Common;
using Borland.Delphi;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;

namespace AMFinancialYearUnit
{
    /// <summary>
    /// A financial year (a row of FinancialYears) and its periods, one per calendar month (at most 18, the balance
    /// columns a year has). A year that was never stored has UniqueId -1.
    /// </summary>
    [TUnitName("AMFinancialYearUnit")]
    public class TFinancialYear : IFinancialYear
    {
        public const int MaxPeriods = 18;

        internal TAccountsDatabase FDB;
        internal int FUniqueId = -1;
        internal TDateTime FBeginDate;
        internal TDateTime FEndDate;

        public TFinancialYear(TAccountsDatabase ADB, DbDataReader AReader)
        {
            FDB = ADB;
            if (AReader != null)
            {
                FUniqueId = TAccountsDatabase.ReadInt(AReader, "UniqueId");
                FBeginDate = TAccountsDatabase.ReadDate(AReader, "BeginDate");
                FEndDate = TAccountsDatabase.ReadDate(AReader, "EndDate");
            }
        }

        public int UniqueId { get { return FUniqueId; } }
        public TDateTime BeginDate { get { return FBeginDate; } set { FBeginDate = value; } }
        public TDateTime EndDate { get { return FEndDate; } set { FEndDate = value; } }

        public int GetUniqueId() { return FUniqueId; }
        public TDateTime GetBeginDate() { return FBeginDate; }
        public TDateTime GetEndDate() { return FEndDate; }

        /// <summary>The begin and end date of each month the year covers, the first and last cut to the year's dates.</summary>
        public static DateTime[][] MonthPeriods(DateTime ABeginDate, DateTime AEndDate)
        {
            if (AEndDate < ABeginDate)
                throw new Exception("The financial year ends before it begins.");
            System.Collections.Generic.List<DateTime[]> Result = new System.Collections.Generic.List<DateTime[]>();
            DateTime Begin = ABeginDate.Date;
            while (Begin <= AEndDate.Date)
            {
                DateTime End = new DateTime(Begin.Year, Begin.Month, 1).AddMonths(1).AddDays(-1);
                if (End > AEndDate.Date)
                    End = AEndDate.Date;
                Result.Add(new DateTime[] { Begin, End });
                Begin = End.AddDays(1);
            }
            if (Result.Count > MaxPeriods)
                throw new Exception("A financial year has at most " + MaxPeriods + " periods.");
            return Result.ToArray();
        }

        /// <summary>
        /// Stores a new year with its periods and a balance (opening 0) for every account, or moves a stored year's dates (its periods follow; one of another
        /// number of months is refused, as its balance columns would no longer match).
        /// </summary>
        public static void AddOrModify(IFinancialYear AFinancialYear, TAccountsDatabase DB)
        {
            TFinancialYear Year = (TFinancialYear)AFinancialYear;
            DateTime[][] Periods = MonthPeriods(Year.FBeginDate, Year.FEndDate);
            // Within the caller's transaction (the accounts manager's BeginTrans) the work is part of it.
            bool OwnTransaction = !DB.InTransaction();
            if (OwnTransaction)
                DB.BeginTrans();
            try
            {
                if (Year.FUniqueId == -1)
                {
                    int NewId = DB.NextUniqueId("FinancialYears");
                    DB.ExecuteNonQueryCommand("INSERT INTO FinancialYears (UniqueId, BeginDate, EndDate) VALUES (?, ?, ?)", NewId, Periods[0][0], Periods[Periods.Length - 1][1]);
                    for (int I = 0; I < Periods.Length; I++)
                    {
                        DB.ExecuteNonQueryCommand("INSERT INTO Periods (UniqueId, FinancialYearUniqueId, OrderNumberWithinFinancialYear, BeginDate, EndDate) VALUES (?, ?, ?, ?, ?)",
                            DB.NextUniqueId("Periods"), NewId, I, Periods[I][0], Periods[I][1]);
                    }
                    Year.FUniqueId = NewId;
                    System.Collections.Generic.List<int> Accounts = new System.Collections.Generic.List<int>();
                    DbDataReader Reader = DB.InitDataReader("SELECT UniqueId FROM Accounts");
                    try
                    {
                        while (Reader.Read())
                            Accounts.Add(TAccountsDatabase.ReadInt(Reader, "UniqueId"));
                    }
                    finally
                    {
                        Reader.Close();
                        Reader.Dispose();
                    }
                    foreach (int AccountId in Accounts)
                        AMBalanceUnit.TBalance.AddBalanceRow(DB, NewId, AccountId);
                }
                else
                {
                    int Stored = DB.ExecuteIntScalar("SELECT COUNT(*) FROM Periods WHERE FinancialYearUniqueId = ?", Year.FUniqueId);
                    if (Stored != Periods.Length)
                        throw new Exception("The financial year's number of periods can't be changed.");
                    DB.ExecuteNonQueryCommand("UPDATE FinancialYears SET BeginDate = ?, EndDate = ? WHERE UniqueId = ?", Periods[0][0], Periods[Periods.Length - 1][1], Year.FUniqueId);
                    for (int I = 0; I < Periods.Length; I++)
                    {
                        DB.ExecuteNonQueryCommand("UPDATE Periods SET BeginDate = ?, EndDate = ? WHERE FinancialYearUniqueId = ? AND OrderNumberWithinFinancialYear = ?",
                            Periods[I][0], Periods[I][1], Year.FUniqueId, I);
                    }
                }
                if (OwnTransaction)
                    DB.Commit();
            }
            catch
            {
                if (OwnTransaction)
                    DB.RollbackTrans();
                throw;
            }
        }
    }
}
