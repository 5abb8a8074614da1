/*
 * Holds the Jet-specific parts of TJetAmDb and the TWrongAccount record.
 * PreviousYearBalancesChanged compares the open database with a previous-year file by naming that
 * file inside the SQL with the [;Database=path] prefix. It runs up to four queries in sequence and
 * returns true when the condition from GetBalanceChangeQuery holds for matching balances, or when
 * a previous-year account is absent now. Static helpers test ids for forbidden characters, probe
 * for a table and seed the JournalEntryOrigins and Miscellaneous tables. TWrongAccount pairs an
 * account and a financial year with a bitmask of missing period numbers and shares one static
 * cache of period lists.
 */
using System;
using System.Runtime.InteropServices;
using System.Data.Common;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi.Units;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;
using SoldaTro;
using AccountsManagerStringsUnit.Units;

namespace JetAmDbUnit
{
    public partial class TJetAmDb : TCyveviaBaseAmDb
    {
        // Determine if the balances of the current year is out of date compared
        // to the balances of the previous year in the file specified by the parameter. 
        // The father's database must be open before the method is called.
        // The method imitates the behaviour of Access Database Engine's FindFirst method with a query.
        override public bool PreviousYearBalancesChanged([In]string PreviousYearDb, [TDate]TDateTime ABeginDate, [TDate]TDateTime AEndDate)
        {
            DbDataReader ADataReader;

            // False is returned when the previous-year file is missing, when either year is not
            // found, or when neither check finds a row.
            bool Result           = false;
            TAccountsDatabase ADB = (TAccountsDatabase)FDB;
            if (SysUtils.FileExists(PreviousYearDb))
            {
                // The file check comes first, so a missing file returns false even when the
                // database is closed.
                if (!ADB.IsOpen())
                    throw new Exception("TAccountsDatabase.PreviousYearBalancesChanged: Accountsmanager database is not open!");

                // The three ids stay -1 unless their query returns a row, and the comparison
                // queries run only when all three were filled.
                int AFinancialYearUniqueId           = -1;
                int APreviousYearFinancialYearUniqueId = -1;
                int AMaximumNumberOfPeriodsInOneYear   = -1;
                string ASqlString;
                // This is the previous-year file path followed by its PWD clause. It is
                // substituted as the external database name wherever %s appears in the queries
                // below.
                string ATempString                     = PreviousYearDb + ";PWD=" + "<database-password>";

                // Retrieve FinancialYear unique id for current financial year.
                ADataReader = ADB.InitDataReader(@"SELECT UniqueId FROM FinancialYears WHERE FinancialYears.BeginDate=? and FinancialYears.EndDate=?",
                           new object[] { SysUtils.EncodeDate((ushort)ABeginDate.Year(), (ushort)ABeginDate.Month(), (ushort)ABeginDate.Day()),                                         SysUtils.EncodeDate((ushort)AEndDate.Year(), (ushort)AEndDate.Month(), (ushort)AEndDate.Day()) }
                           );
              try
              {
                // An early return here still runs the finally block, so the reader is closed.
                if (!ADataReader.HasRows)
                    return Result;
                if (ADataReader.Read())
                    AFinancialYearUniqueId = ADataReader.GetInt32(0);
              }
              finally
                    {
                         ADataReader.Close();
                         ADataReader.Dispose();
                         ADataReader = null;
                    }            
              // Retrieve FinancialYear unique id for previous financial year and the highest OrderNumberWithinFinancialYear.
              ASqlString = SysUtils.Format(@"SELECT f.UniqueId, p.OrderNumberWithinFinancialYear from [;Database=%s].[FinancialYears] f, [;Database=%s].[Periods] p WHERE f.UniqueId=p.FinancialYearUniqueId AND  f.BeginDate=? AND f.EndDate=? ORDER BY OrderNumberWithinFinancialYear DESC",
                                  new string[] { ATempString, ATempString});
                // Both date parameters are rebuilt with EncodeDate from year, month and day, which
                // drops any time of day. The same begin and end dates are looked up in the
                // previous-year file.
                ADataReader = ADB.InitDataReader(ASqlString,
                            new Object[] { SysUtils.EncodeDate((ushort)ABeginDate.Year(), (ushort)ABeginDate.Month(), (ushort)ABeginDate.Day()),
                                               SysUtils.EncodeDate((ushort)AEndDate.Year(), (ushort)AEndDate.Month(), (ushort)AEndDate.Day()) });
                try
                {
                        if (!ADataReader.HasRows)
                            return Result;

                        // Rows are sorted by OrderNumberWithinFinancialYear in descending order,
                        // so the first row carries the highest order number.
                        if (ADataReader.Read())
                        {
                            APreviousYearFinancialYearUniqueId = ADataReader.GetInt32(0);
                            // The period count is the highest order number plus one, so a highest
                            // value of 12 gives 13. The column must arrive as a 16-bit integer for
                            // the unboxing cast to succeed.
                            AMaximumNumberOfPeriodsInOneYear   = (short)ADataReader[1] + 1;
                        }
                    
                }
                finally
                {
                        ADataReader.Close();
                        ADataReader.Dispose();
                        ADataReader = null;
                 }
                // Check if any balance of the current year has changed since the same date as the last year.
                if ( (AFinancialYearUniqueId           != -1)
                     && (APreviousYearFinancialYearUniqueId != -1)
                     && (AMaximumNumberOfPeriodsInOneYear   != -1))
                {
                  // The outer SELECT over HighestUsedUniqueIds turns the EXISTS test into rows: it
                  // returns rows only when EXISTS holds and that table is not empty. Current and
                  // previous balances are paired by AccountId, and the extra condition comes from
                  // GetBalanceChangeQuery for the period count.
                  ASqlString = SysUtils.Format(
                                        @"SELECT * FROM HighestUsedUniqueIds WHERE EXISTS ("+
                                            @"select b1.UniqueId from Balances b1, Accounts a1, FinancialYears f1,"+
                                                    @"[;Database=%s].[Balances] b2, [;Database=%s].[Accounts] a2, "+
                                                    @"[;Database=%s].[FinancialYears] f2 "+
                                            @"WHERE b1.FinancialYearUniqueId = f1.UniqueId AND b1.AccountUniqueId = a1.UniqueId and "+
                                                    @"b2.FinancialYearUniqueId = f2.UniqueId AND b2.AccountUniqueId = a2.UniqueId AND "+
                                                    @"f1.UniqueId=? AND f2.UniqueId=? AND a1.AccountId=a2.AccountId AND %s)",
                                 new Object[]{
                                                ATempString, ATempString,  ATempString,
                                                ADB.GetBalanceChangeQuery(AMaximumNumberOfPeriodsInOneYear)
                                             });
                    // The two ? parameters bind f1 to the current year and f2 to the previous
                    // year, in that order.
                    ADataReader = ADB.InitDataReader(ASqlString, new Object[] { AFinancialYearUniqueId, APreviousYearFinancialYearUniqueId });
                  try
                  {
                    // Only whether a row exists matters; no column is read.
                    Result = ADataReader.HasRows;
                  }
                  finally
                        {
                         ADataReader.Close();
                         ADataReader.Dispose();
                         ADataReader = null;
                        }
                    // Check if any accounts has been deleted in the current year since the last year.
                    if (!Result)
                    {
                      // This runs only when no balance change was found. Any AccountId in the
                      // previous-year Accounts table that is missing from the current one counts
                      // as a change, subject to the same HighestUsedUniqueIds condition.
                      ASqlString = SysUtils.Format(
                                            @"SELECT * FROM HighestUsedUniqueIds WHERE EXISTS ("+
                                             @"select a2.AccountId FROM [;Database=%s].[Accounts] a2 "+
                                              @"WHERE a2.AccountId NOT IN "+
                                              @"(SELECT a1.AccountId FROM Accounts a1))",
                                new string[] { ATempString });
                      ADataReader = ADB.InitDataReader(ASqlString, new Object[] { AFinancialYearUniqueId, APreviousYearFinancialYearUniqueId });
                      try
                      {
                        Result = ADataReader.HasRows;
                      }
                      finally
                             {
                                    ADataReader.Close();
                                    ADataReader.Dispose();
                                    ADataReader = null;
                              }
                    }
            }
          }
          return Result;
        }

        public TJetAmDb(object DB)
            : base(DB)
        {
        }

#region CheckIfIdContainsIllegalCharacters
        /// <summary>
        /// Returns true when the id contains a space or a parenthesis, and false for a clean id.
        /// </summary>
        static bool CheckIfIdContainsIllegalCharacters([In]string AJournalEntryId) // For Filter CommaText format.
        {
            int IdContainsIllegalChars;

            // For example, "JE 12" or "JE(12)" gives true, while "JE-12" gives false.
            if ((StrUtils.AnsiContainsStr(AJournalEntryId, @" ")) ||
                (StrUtils.AnsiContainsStr(AJournalEntryId, @"(")) ||
                (StrUtils.AnsiContainsStr(AJournalEntryId, @")")))
            {
                IdContainsIllegalChars = 1;
            }
            else
            {
                IdContainsIllegalChars = 0;
            }

            bool Result = (IdContainsIllegalChars  != 0);
            return Result;
        }
#endregion CheckIfIdContainsIllegalCharacters

#region CheckIfTableExists
/// <summary>
/// Probes by running SELECT * on the bracketed name. Any exception gives false, so errors other
/// than a missing table also report false.
/// </summary>
static bool CheckIfTableExists([In]ref object AccountsDb, string Tablename)
{
    bool Result = true;
    try
    {
       // Doubles each ] so the name stays one bracketed identifier; for example, a]b becomes
       // [a]]b].
       String Qtable = "Select * from [" + Tablename.Replace("]", "]]") + "]";
       ((TAccountsDatabase)AccountsDb).ExecuteNonQueryCommand(Qtable);
    }
    catch (Exception)
    {
         Result = false;
    }
    return Result;
}
#endregion CheckIfTableExists

#region CreateDatabase
#region CreateDatabaseJournalEntryOrigins
/// <summary>
/// Inserts the origin row with UniqueId 0, ApplicationId "Unknown" and the description taken from
/// AccountsManagerStringsUnit.
/// </summary>
static void CreateDatabaseJournalEntryOrigins([In]TJetAmDb Self)
{
    if ("Unknown" == SysUtils.EmptyStr)
        throw new Exception("TAccountsDatabase.CreateDatabase: ApplicationId must not be empty.");
    ((TAccountsDatabase)Self.FDB).ExecuteNonQueryCommand(
        @"INSERT INTO JournalEntryOrigins (UniqueId, ApplicationId, Description) " +
        @"VALUES (?, ?, ?);",
        new Object[] { (SByte)0,
                       CyveviaHelpersUnit.Units.CyveviaHelpersUnit.GetValidString("Unknown", 1, 10),
                       CyveviaHelpersUnit.Units.CyveviaHelpersUnit.GetValidString(AccountsManagerStringsUnit.Units.AccountsManagerStringsUnit.DescriptionForUnknownJournalEntryOrigin,
                                                 1, 50) });
}
#endregion CreateDatabaseJournalEntryOrigins

#region CreateDatabaseMiscellaneous
/// <summary>
/// Writes one Miscellaneous row with DatabaseVersion set to "2.3".
/// </summary>
static void CreateDatabaseMiscellaneous([In]TJetAmDb Self)
{
    ((TAccountsDatabase)Self.FDB).ExecuteNonQueryCommand(
        @"INSERT INTO Miscellaneous (DatabaseVersion) " +
        @"VALUES (?);",
        new Object[] { CyveviaHelpersUnit.Units.CyveviaHelpersUnit.GetValidString("2.3", 1, 50) });
}
#endregion CreateDatabaseMiscellaneous
#endregion CreateDatabase
    }

    partial class TWrongAccount
    {
        /// caching IPeriodList objects to reduce database queries regarding periods
        internal static IInterfaceList FPeriodLists;

        internal AccountsManagerInterfaceUnit.IAccount FAccount;
        /// <summary>
        /// This is the year of the period passed to the constructor, and Compare uses it as the
        /// second sort key.
        /// </summary>
        internal int FFinancialYearUniqueId;
        // binary mask, where each bit represents a period number
        internal byte[] FMissingPeriodNumbers;

        /// <summary>
        /// Returns the cached period list for the year, or loads it and adds it to the cache when
        /// it holds a period. The cache is created on first use.
        /// </summary>
        internal static IPeriodList GetPeriodList([In]TAccountsDatabase DB, int FinancialYearUniqueId)
        {
            // The cache is static and keyed only by financial year id, so every TWrongAccount and
            // every DB passed in share it. A list loaded from one database is returned for another
            // database with the same year id.
            if (FPeriodLists == null)
                FPeriodLists = new TInterfaceList();

            IPeriodList Result;
            for (int i = 0; i <= FPeriodLists.GetCount() - 1; i++)
            {
                // A cached list is identified by its first period, so only lists that contain
                // at least one period are cached (below).
                if (((IPeriodList)(FPeriodLists.Get(i)))[0].FinancialYearUniqueId == FinancialYearUniqueId)
                {
                    Result = (IPeriodList)(FPeriodLists.Get(i));
                    return Result;
                }
            }

            IPeriodQuery Q      = DB.AccountsManager.NewPeriodQuery();
            Q.FinancialYearUniqueId  = FinancialYearUniqueId;
            Result               = DB.AccountsManager.GetPeriodList(Q);
            // An empty result is not cached, so a year without periods is queried again on every
            // call.
            if (Result.Count > 0)
                FPeriodLists.Add(Result);

            return Result;
        }

        /// <summary>
        /// Each instance starts with the given period marked missing, and more periods can be added
        /// with AddMissingPeriodNumber.
        /// </summary>
        public TWrongAccount([In]IAccount aAccount, [In]IPeriod aPeriod)
            : base()
        {
            this.FAccount              = aAccount;
            this.FFinancialYearUniqueId = aPeriod.FinancialYearUniqueId;
            this.AddMissingPeriodNumber(aPeriod.PeriodNumber);
        }

        /// <summary>
        /// Orders by AccountId with AnsiCompareStr, then by the difference of year ids. For
        /// example, equal ids with years 7 and 4 give 3, which places this item after Item2.
        /// </summary>
        public int Compare(TWrongAccount Item2)
        {
            int Result = SysUtils.AnsiCompareStr(this.FAccount.AccountId, Item2.FAccount.AccountId);
            if (Result == 0)
                Result = this.FFinancialYearUniqueId - Item2.FFinancialYearUniqueId;
            return Result;
        }

        /// <summary>
        /// Grows the mask to at least 32 bytes (256 bits) while keeping existing bits, and ignores
        /// numbers outside 0 to 255. For example, period 10 sets bit 2 of byte 1.
        /// </summary>
        public void AddMissingPeriodNumber(int PeriodNumber)
        {
            if ((FMissingPeriodNumbers == null) || (FMissingPeriodNumbers.Length < 32))
                System.Array.Resize<byte>(ref FMissingPeriodNumbers, 32);
            if ((PeriodNumber >= 0) && (PeriodNumber < FMissingPeriodNumbers.Length * 8))
                FMissingPeriodNumbers[PeriodNumber / 8] |= (byte)(1 << (PeriodNumber % 8));
        }
    }
}
