/*
 * Abstract base for a database access layer that keeps one database object supplied by the caller
 * and hands out the SQL text that other code runs against the accounting tables. Fixed queries
 * come from virtual methods that a subclass may override. The abstract members, including database
 * creation, conversion, constraint and index handling, events and the connection string, must be
 * supplied by a concrete subclass. Most queries carry ? placeholders that the caller binds by
 * position, while a few build their text with Format from integer arguments. The class-information
 * members only forward to TObjectHelper, and disposal drops the stored database reference once.
 */
namespace SoldaTro
{
    using AMConstantsUnit;
    using Borland.Delphi;
    using Borland.Vcl;
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;

    [TUnitName("SoldaTro")]
    public abstract partial class TCyveviaBaseAmDb : IDisposable
    {
        /// <summary>
        /// Database object passed to the constructor; its type is not checked here, and Dispose
        /// sets it to null.
        /// </summary>
        protected internal object FDB;
        /// <summary>
        /// Guards Dispose so its cleanup runs at most once per instance.
        /// </summary>
        protected internal bool Disposed_;

        public TCyveviaBaseAmDb(object DB)
        {
            this.FDB = DB;
        }

        public virtual void Dispose()
        {
            // A second call finds the flag already set and returns without changing anything.
            if (!this.Disposed_)
            {
                // Only this reference is released; nothing here closes or frees the database
                // object itself.
                this.FDB = null;
                this.Disposed_ = true;
            }
        }

        public void Free()
        {
            // Delegates to TObjectHelper, which decides what happens to this instance.
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public __na21253d601aa31a4612b438b ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// The static members below take the instance as an explicit Self argument and pass it
        /// unchanged to the matching TObjectHelper method.
        /// </summary>
        [TMethod(4)]
        public static string ClassName(el Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4)]
        public static bool ClassNameIs(el Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4)]
        [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public static __na21253d601aa31a4612b438b
            ClassParent(el Self)
                { return TObjectHelper.ClassParent(Self); }
        [TMethod(4)]
        public static Type ClassInfo(el Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4)]
        public static bool InheritsFrom(el Self, __na21253d601aa31a4612b438b AClass)
            { return TObjectHelper.InheritsFrom(Self, AClass); }
        [TMethod(4)]
        public static MemberInfo MethodAddress(el Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4)]
        public static string MethodName(el Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        public virtual string SQL_SelectFromAccounts()
        {
            // One placeholder, bound to the AccountId; the single column returned is the account's
            // UniqueId.
            return "SELECT UniqueId FROM Accounts WHERE AccountId = ?;";
        }

        public virtual string SQL_SelectUniqueIdFromAccountingObjects()
        {
            // Two placeholders in order, ObjectId first and then ObjectTypeId; the join lets a
            // caller find an object by its type's ObjectTypeId instead of the type's UniqueId.
            return "SELECT AccountingObjects.UniqueId FROM AccountingObjectTypes INNER JOIN AccountingObjects ON AccountingObjectTypes.UniqueId = AccountingObjects.AccountingObjectTypeUniqueId WHERE AccountingObjects.ObjectId = ? AND AccountingObjectTypes.ObjectTypeId = ?;";
        }

        /// <summary>
        /// These have no text here; each concrete subclass supplies the query.
        /// </summary>
        public abstract string SQL_AnyJournalEntriesExist1_();
        public abstract string SQL_AnyJournalEntriesExist2_();
        public abstract string SQL_AnyAccountingObjectsExist_();

        public virtual string SQL_AccountingObjectTypeExists()
        {
            return "SELECT UniqueId FROM AccountingObjectTypes WHERE ObjectTypeId = ?;";
        }

        public virtual string SQL_DeleteAccountingObject2()
        {
            // Uses the same ObjectId and ObjectTypeId pair, in the same order, as
            // SQL_SelectUniqueIdFromAccountingObjects; the subquery carries the type filter, which
            // sits in AccountingObjectTypes and not in the table being deleted from.
            return "DELETE FROM AccountingObjects WHERE UniqueId IN (SELECT AccountingObjects.UniqueId FROM AccountingObjects, AccountingObjectTypes WHERE AccountingObjects.AccountingObjectTypeUniqueId = AccountingObjectTypes.UniqueId AND AccountingObjects.ObjectId = ? AND AccountingObjectTypes.ObjectTypeId = ?);";
        }

        public virtual string SQL_DeleteAccountingObjectType2()
        {
            // Matches on the visible ObjectTypeId, whereas SQL_DeleteAccountingObjectType1 matches
            // on the internal UniqueId.
            return "DELETE FROM AccountingObjectTypes WHERE ObjectTypeId = ?;";
        }

        public virtual string SQL_DeleteAccountingObjectType1()
        {
            return "DELETE FROM AccountingObjectTypes WHERE UniqueId = ?;";
        }

        public virtual string SQL_DeleteFromFinancialYears()
        {
            return "DELETE FROM FinancialYears WHERE UniqueId = ?;";
        }

        public abstract string SQL_SelectFromLedgers();
        public abstract string SQL_SelectFromLedgers_FY_Cond();
        public abstract string SQL_OpeningBalance();
        public abstract string SQL_OpeningBalance_FY_Cond();
        /// <summary>
        /// Unlike the parameterless members, these take integers, so the subclass can build
        /// different text for each period number or count.
        /// </summary>
        public abstract string SQL_UnknownLedgersFromBalances(int PeriodNumber);
        public abstract string SQL_UnknownLedgersFromBalances_FY_Cond(int PeriodNumber);

        public virtual string SQL_GetAccount_()
        {
            return "SELECT * FROM Accounts WHERE AccountId = ?;";
        }

        public virtual string SQL_AnyAccountingObjectTypesExist_()
        {
            // Returns a single count row, and a count of zero means the table is empty.
            return "SELECT COUNT(*) FROM AccountingObjectTypes;";
        }

        public virtual string SQL_Account()
        {
            // Unlike the other queries, the account id goes in through a %s format specifier
            // inside double quotes, so this text must be formatted before it is run instead of
            // being bound as a parameter.
            return "SELECT * FROM Accounts WHERE Accounts.AccountId=\"%s\";";
        }

        public virtual string SQL_Balance(int FinancialYearUniqueId, int AccountUniqueId)
        {
            // Both integers are written straight into the text through %d. For
            // FinancialYearUniqueId 3 and AccountUniqueId 7 the clause becomes
            // FinancialYearUniqueId=3 AND AccountUniqueId=7. Closing adds the eighteen Credit, the
            // eighteen Debit and the eighteen Unknown columns but not OpeningBalance, which comes
            // back as a separate column.
            return Borland.Vcl.Units.SysUtils.Format(
                "SELECT OpeningBalance, Credit1+Credit2+Credit3+Credit4+Credit5+Credit6+Credit7+Credit8+Credit9+Credit10+Credit11+Credit12+Credit13+Credit14+Credit15+Credit16+Credit17+Credit18+Debit1+Debit2+Debit3+Debit4+Debit5+Debit6+Debit7+Debit8+Debit9+Debit10+Debit11+Debit12+Debit13+Debit14+Debit15+Debit16+Debit17+Debit18+Unknown1+Unknown2+Unknown3+Unknown4+Unknown5+Unknown6+Unknown7+Unknown8+Unknown9+Unknown10+Unknown11+Unknown12+Unknown13+Unknown14+Unknown15+Unknown16+Unknown17+Unknown18 AS Closing FROM Balances WHERE FinancialYearUniqueId=%d AND AccountUniqueId=%d;",
                new object[] { FinancialYearUniqueId, AccountUniqueId });
        }

        public abstract string SQL_AccountingObjectBalances();
        public abstract string SQL_AccountingObjectBalances_FY_Cond();
        public abstract string SQL_FYBalances();
        public abstract string SQL_SelectUnknownFromBalances();
        public abstract string SQL_UpdateBalance();
        public abstract string SQL_AdjustBalanceForPeriod_Qry1();
        public abstract string SQL_AdjustBalanceForPeriod_Qry2();
        public abstract string SQL_AdjustBalanceForPeriod_Qry3(int OrderNumInFinancialYear);
        public abstract string SQL_AdjustBalanceForPeriod_Qry4(int OrderNumInFinancialYear);
        public abstract string SQL_AdjustBalanceForPeriod_Qry5();
        public abstract string SQL_AdjustBalanceForPeriod_Qry6(int OrderNumInFinancialYear);
        public abstract string SQL_AdjustBalanceForPeriod_Qry7(int OrderNumInFinancialYear);
        public abstract string SQL_ModifyPeridoBalance(bool OpeningChanged);
        public abstract string SQL_UpdateOpeningBalances1();
        public abstract string SQL_UpdateOpeningBalances2(int PeriodIndex);
        public abstract string SQL_UpdatePreviousPeriodUnknown(int PeriodIndex);
        public abstract string SQL_AdjustBalancesForEndPeriodChanges1(int CurrentPeriodCount, int OldPeriodCount);
        public abstract string SQL_AdjustBalancesForEndPeriodChanges2(int CurrentPeriodCount, int OldPeriodCount);
        public abstract string SQL_AdjustBalancesForEndPeriodChanges3();
        public abstract string SQL_AdjustBalancesForFirstPeriodChanges1(int DeltaPeriodsCount);
        public abstract string SQL_AdjustBalancesForFirstPeriodChanges2(int DeltaPeriodsCount, int CurrentPeriodCount, int OldPeriodCount);
        public abstract string SQL_AdjustBalancesForFirstPeriodChanges3(int DeltaPeriodsCount, int CurrentPeriodCount);
        public abstract string SQL_SearchLedgerData();

        public virtual string SQL_SelectCountFromAccounts()
        {
            return "SELECT COUNT(*) FROM Accounts;";
        }

        public virtual string SQL_SelectFromJournalEntryOrigins()
        {
            return "SELECT UniqueId FROM JournalEntryOrigins;";
        }

        public abstract string SQL_GetLedgerEntriesUniqueIdsThatAreOkWithObjects();

        public virtual string SQL_GetFinancialYearUniqueIdFromPeriodUniqueId(int PeriodUniqueId)
        {
            // The id is formatted into the text; for PeriodUniqueId 12 the condition reads
            // UniqueId = 12.
            return Borland.Vcl.Units.SysUtils.Format("SELECT FinancialYearUniqueId FROM Periods WHERE UniqueId = %d",
                    new object[] { PeriodUniqueId });
        }

        public virtual string SQL_LastFinancialYearUniqueId_()
        {
            // Descending BeginDate puts the latest-starting year in the first row, and with no
            // years the result is empty.
            return "SELECT UniqueId, BeginDate FROM FinancialYears ORDER BY BeginDate DESC;";
        }

        public virtual string SQL_LastFinancialYearUniqueIdBeforeYear_()
        {
            // The placeholder takes a date; only years ending strictly before it qualify, and the
            // first row is the nearest one.
            return "SELECT UniqueId, EndDate FROM FinancialYears WHERE EndDate < ? ORDER BY EndDate DESC;";
        }

        public abstract string SQLTemplateDefault();
        public abstract string SQLTemplateMeta();
        public abstract bool CreateDatabase();

        /// <summary>
        /// Does nothing here; a subclass may override it.
        /// </summary>
        public virtual void PreCreateDatabase()
        {
        }

        public abstract string GetConnectionString([In][DefaultParameterValue("")] string ADbPath);
        public abstract void ConvertDatabase();
        public abstract void DeleteSomeConstraintsAndIndexes();
        public abstract void CreateSomeConstraintsAndIndexes();
        public abstract void AmDbEvent(TAmDbEvent AmDbEvent);
        /// <summary>
        /// Takes another database's path and a date range; how they are compared, and what true
        /// means, is left to the subclass.
        /// </summary>
        public abstract bool PreviousYearBalancesChanged([In] string PreviousYearDb,
            [TDate] TDateTime ABeginDate, [TDate] TDateTime AEndDate);
    }
}
