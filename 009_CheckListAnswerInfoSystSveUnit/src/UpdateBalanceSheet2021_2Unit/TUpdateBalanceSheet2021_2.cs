/*
 * Updates a balance-sheet row layout once for storage units whose financial-year end date falls in
 * 2021 or later. It copies captions onto two existing rows and adds two new rows. Execute drives
 * the steps: Init decides whether the update applies and, if so, creates the converter. Run then
 * applies the row changes, and Free releases everything. The converter field is the only shared
 * state; it is set only when Init returns true, and Run does nothing while it is null.
 */
using System;
using System.Runtime.InteropServices;

using AccountRows;
using Borland.Vcl;
using AuditStorageUnit;
using CompDataUnit;
using CustomDataRows;
using DataRowManagerConvertUnit;

namespace UpdateBalanceSheet2021_2Unit
{
    [Borland.Delphi.TUnitName("UpdateBalanceSheet2021_2Unit")]
    public partial class TUpdateBalanceSheet2021_2 : IDisposable
    {
        /// <summary>
        /// Looked up through the row manager; the two new-row IDs also act as markers that the
        /// update has already been applied.
        /// </summary>
        internal const string NewRowId = "{092823C5-2D81-471C-AC7D-BABCCCD49234}";
        internal const string NewRowIdShort = "{66E89D90-03FB-4CC6-A6B4-8487597FB9F6}";
        internal const string CaptionChangedRowId = "{77E19712-0912-45A7-ACA6-9521824C6C68}";
        internal const string CaptionChangedRowIdShort = "{BD4D13D1-8BBD-4054-9C0B-C021FF581FE9}";
        /// <summary>
        /// Created in InitBalance only when the update applies, used by RunBalance, and freed in
        /// Dispose.
        /// </summary>
        internal TDataRowManagerConvert FBalanceRowmanagerConvert;
        protected internal bool Disposed_;

        /// <summary>
        /// Returns true only when every check passes and the converter has been created; in every
        /// other case the field stays null.
        /// </summary>
        internal bool InitBalance(TAuditStorageUnit aStorageUnit, TDataRowManager aRowManager)
        {
            bool result = false;
            if (aRowManager != null)
            {
                // Only the year is compared, so an end date in 2020 returns false, while any date
                // in 2021 or later continues.
                if (TCompData.GetEndFinancialYearTDateTime(aStorageUnit, 1).Year() >= 2021)
                {
                    // If either new row already exists, the method stops with false, so running
                    // Execute again does not add the rows a second time.
                    if (aRowManager.FindRow(NewRowId) != null)
                        return result;
                    if (aRowManager.FindRow(NewRowIdShort) != null)
                        return result;
                    FBalanceRowmanagerConvert = new TDataRowManagerConvert();
                    FBalanceRowmanagerConvert.Init(aRowManager, aStorageUnit, true);
                    result = true;
                }
            }
            return result;
        }

        internal bool Init(TAuditStorageUnit aStorageUnit, TDataRowManager aRowManager)
        {
            bool result = false;
            // The null check short-circuits before InitBalance, so a null row manager yields false
            // without touching the storage unit.
            if (aRowManager != null && InitBalance(aStorageUnit, aRowManager))
                result = true;
            return result;
        }

        /// <summary>
        /// Requires a successful Init, because it dereferences the converter without a null check;
        /// Run provides that guard.
        /// </summary>
        internal void RunBalance()
        {
            TAddOptions AddOptions;
            // Checks whether the account list has any account in the range "2087" to "2087"; the
            // result only chooses the add options.
            TList SearchResult = FBalanceRowmanagerConvert.RowManager.AccountList.GetAccounts("2087", "2087");
            // No matching account means the empty option set (0); one or more matches means
            // aoDeleteIntervals. Both new rows get the same choice.
            if (SearchResult.Count == 0)
                AddOptions = 0;
            else
                AddOptions = TAddOptions.aoDeleteIntervals;
            // The list is freed as soon as its count has been read, since nothing later uses it.
            SearchResult.Free();
            // Only the caption is copied onto these two existing rows, before the two new rows are
            // added.
            FBalanceRowmanagerConvert.CopyRow(CaptionChangedRowId, TCopyOptions.coCaption);
            FBalanceRowmanagerConvert.CopyRow(CaptionChangedRowIdShort, TCopyOptions.coCaption);
            FBalanceRowmanagerConvert.AddRow(NewRowId, AddOptions);
            FBalanceRowmanagerConvert.AddRow(NewRowIdShort, AddOptions);
        }

        internal void Run()
        {
            if (FBalanceRowmanagerConvert != null)
                RunBalance();
        }

        /// <summary>
        /// Entry point. The finally block frees the instance even when Init or Run throws, so the
        /// converter is never left allocated.
        /// </summary>
        public static void Execute(TAuditStorageUnit aStorageUnit, TDataRowManager aRowManager)
        {
            TUpdateBalanceSheet2021_2 UpdateBalanceSheet2021_2;
            UpdateBalanceSheet2021_2 = new TUpdateBalanceSheet2021_2();
            try
            {
                if (UpdateBalanceSheet2021_2.Init(aStorageUnit, aRowManager))
                    UpdateBalanceSheet2021_2.Run();
            }
            finally
            {
                UpdateBalanceSheet2021_2.Free();
            }
        }

        public virtual void Dispose()
        {
            // The flag makes a second Dispose do nothing, so the converter is freed at most once; there is none when Init declined.
            if (!Disposed_)
            {
                FBalanceRowmanagerConvert?.Free();
                Disposed_ = true;
            }
        }

        public void Free()
        {
            // Delphi-style release used by Execute; the cleanup logic itself lives in Dispose.
            Borland.Delphi.TObjectHelper.Free((object)this);
        }

        [return: Borland.Delphi.TAliasType( typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
        public Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
        {
            var result = Borland.Delphi.TObjectHelper.ClassType((object)this);
            return result;
        }

        [Borland.Delphi.TMethod( 4)]
        public static string ClassName(act Self)
        {
            // Like the methods around it, this casts Self and forwards the call to TObjectHelper,
            // with no logic of its own.
            var result = Borland.Delphi.TObjectHelper.ClassName((Borland.Delphi.__na21253d601aa31a4612b438b)Self);
            return result;
        }

        [Borland.Delphi.TMethod( 4)]
        public static bool ClassNameIs(act Self, [In] string Name)
        {
            var result = Borland.Delphi.TObjectHelper.ClassNameIs((Borland.Delphi.__na21253d601aa31a4612b438b)Self, Name);
            return result;
        }

        [Borland.Delphi.TMethod( 4)]
        [return: Borland.Delphi.TAliasType( typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
        public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(act Self)
        {
            var result = Borland.Delphi.TObjectHelper.ClassParent((Borland.Delphi.__na21253d601aa31a4612b438b)Self);
            return result;
        }

        [Borland.Delphi.TMethod( 4)]
        public static Type ClassInfo(act Self)
        {
            var result = Borland.Delphi.TObjectHelper.ClassInfo((Borland.Delphi.__na21253d601aa31a4612b438b)Self);
            return result;
        }

        [Borland.Delphi.TMethod( 4)]
        public static bool InheritsFrom(act Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass)
        {
            var result = Borland.Delphi.TObjectHelper.InheritsFrom((Borland.Delphi.__na21253d601aa31a4612b438b)Self, AClass);
            return result;
        }

        [Borland.Delphi.TMethod( 4)]
        public static System.Reflection.MemberInfo MethodAddress(act Self, [In] string AName)
        {
            var result = Borland.Delphi.TObjectHelper.MethodAddress((Borland.Delphi.__na21253d601aa31a4612b438b)Self, AName);
            return result;
        }

        [Borland.Delphi.TMethod( 4)]
        public static string MethodName(act Self, System.Reflection.MemberInfo ACode)
        {
            var result = Borland.Delphi.TObjectHelper.MethodName((Borland.Delphi.__na21253d601aa31a4612b438b)Self, ACode);
            return result;
        }

        public object FieldAddress([In] string AName)
        {
            var result = Borland.Delphi.TObjectHelper.FieldAddress((object)this, AName);
            return result;
        }

        public void Dispatch(ref object Message)
        {
            Borland.Delphi.TObjectHelper.Dispatch((object)this, ref Message);
        }

        static TUpdateBalanceSheet2021_2()
        {
            // Forces the unit's class constructor to run before this type is first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UpdateBalanceSheet2021_2Unit.Units.UpdateBalanceSheet2021_2Unit).TypeHandle);
        }

    }
}
