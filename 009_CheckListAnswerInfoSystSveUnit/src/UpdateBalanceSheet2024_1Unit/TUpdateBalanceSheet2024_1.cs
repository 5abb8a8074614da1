/*
 * Converts a balance sheet once by moving a fixed set of accounts from one row to another, with
 * rows identified by GUID. Execute drives the process: Init stores the storage unit and calls
 * InitBalance, which creates a TDataRowManagerConvert only when the old row exists and the new row
 * does not. Run then calls MoveAccounts only if that converter exists, and Free in a finally block
 * ends the instance. The accounts to move depend on the chart-of-accounts metadata of the storage
 * unit.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using AccountRowIntervalUnit;
using AccountRows;
using RowAccountUnit;
using CustomDataRows;
using CYVEVIADateUnit;

namespace UpdateBalanceSheet2024_1Unit
{
    [Borland.Delphi.TUnitName("UpdateBalanceSheet2024_1Unit")]
    public class TUpdateBalanceSheet2024_1 : IDisposable
    {
        /// <summary>
        /// The presence of NewRowId marks a sheet as already converted; OldRowId is the row that
        /// accounts are taken from, and ChangedRowId is the row they move to.
        /// </summary>
        internal const string OldRowId = "{D73C89AC-1396-42E6-8050-9D3B8901D683}";

        internal const string NewRowId = "{651A558F-B997-41B0-8D07-E43FE7FD6852}";

        internal const string ChangedRowId = "{E54832C6-DC11-408C-9ADD-1E3D54761C13}";

        internal AuditStorageUnit.TAuditStorageUnit FStorageUnit;

        internal TDataRowManager FBalanceSheetRowManager;

        /// <summary>
        /// Non-null only when InitBalance decided that the conversion applies; Run uses it as that
        /// flag, and Dispose frees it.
        /// </summary>
        internal DataRowManagerConvertUnit.TDataRowManagerConvert FBalanceRowmanagerConvert;

        protected internal bool Disposed_;

        /// <summary>
        /// Returns false when there is no row manager, when NewRowId is already present so the
        /// conversion would repeat, or when OldRowId is missing. Only in the remaining case does it
        /// create and initialize the converter and return true.
        /// </summary>
        internal bool InitBalance(AuditStorageUnit.TAuditStorageUnit aStorageUnit, TDataRowManager aBalanceSheetRowManager)
        {
            bool result;
            TCyveviaDate SuccessDate = null;
            result = false;
            if (aBalanceSheetRowManager == null)
            {
                return result;
            }
            SuccessDate = new TCyveviaDate();
            try
            {
                if (aBalanceSheetRowManager.FindRow(NewRowId) != null)
                {
                    return result;
                }
                if (aBalanceSheetRowManager.FindRow(OldRowId) == null)
                {
                    return result;
                }
                FBalanceRowmanagerConvert = new DataRowManagerConvertUnit.TDataRowManagerConvert();
                FBalanceRowmanagerConvert.Init(aBalanceSheetRowManager, aStorageUnit, true);
                result = true;
            }
            finally
            {
                SuccessDate.Free();
            }
            return result;
        }
        internal bool Init(AuditStorageUnit.TAuditStorageUnit aStorageUnit, TDataRowManager aBalanceSheetRowManager)
        {
            bool result;
            result = false;
            // The storage unit is stored before the checks, because MoveAccounts reads its
            // metadata later.
            FStorageUnit = aStorageUnit;
            if (aBalanceSheetRowManager != null && InitBalance(aStorageUnit, aBalanceSheetRowManager))
                result = true;
            return result;
        }
        /// <summary>
        /// Searches each account interval of aRow that contains aAccount for the proxy with that
        /// exact account id, and returns that proxy's RowAccountList; it returns null when no
        /// interval yields a match. The temporary proxy list is freed by finally even on the early
        /// return.
        /// </summary>
        internal TRowAccountList GetOwnerForRow(string aAccount, TDataRow aRow)
        {
            TRowAccountList result = null;
            {
                int stop = aRow.AccountIntervals.Count - 1;
                int vIntervalInd = 0;
                if (stop >= vIntervalInd)
                {
                    stop++;
                    do
                    {
                        TRowAccountInterval vAccountInterval = null;
                        TObjectList vList = null;
                        vAccountInterval = aRow.AccountIntervals[vIntervalInd];
                        if (vAccountInterval.ContainsAccountId(aAccount) == true)
                        {
                            vList = new TObjectList();
                            try
                            {
                                vAccountInterval.GetAccounts(vList);
                                {
                                    int vAccountStop = vList.Count - 1;
                                    int vAccountInd = 0;
                                    if (vAccountStop >= vAccountInd)
                                    {
                                        vAccountStop++;
                                        do
                                        {
                                            if (((TAccountProxy)vList[vAccountInd]).RowAccount.AccountId == aAccount)
                                            {
                                                result = ((TAccountProxy)vList[vAccountInd]).RowAccountList;
                                                return result;
                                            }
                                            vAccountInd++;
                                        }
                                        while (vAccountInd != vAccountStop);
                                    }
                                }
                            }
                            finally
                            {
                                vList.Free();
                            }
                        }
                        vIntervalInd++;
                    }
                    while (vIntervalInd != stop);
                }
            }
            return result;
        }
        internal void MoveAccounts()
        {
            // The check uses the master row manager of the converter, while the rows are looked up
            // and changed in its own RowManager.
            if (FBalanceRowmanagerConvert.MasterRowManager.FindRow(NewRowId) != null)
            {
                TDataRow vOldRow = (TDataRow)FBalanceRowmanagerConvert.RowManager.FindRow(OldRowId);
                if (vOldRow != null)
                {
                    TStringList vAccountList = new TStringList();
                    // A chart-of-accounts value equal to this identifier selects the four-account
                    // list, and any other value selects the three-account list; CommaText splits
                    // "2513,2514,2515,2516" into four entries.
                    if (FStorageUnit.GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdChartOfAccounts) == "{49CA4231-9E8F-4146-BFDB-3D2636DDB83B}")
                        vAccountList.CommaText = "2513,2514,2515,2516";
                    else
                        vAccountList.CommaText = "2213,2214,2215";
                    TDataRow vNewRow = (TDataRow)FBalanceRowmanagerConvert.RowManager.FindRow(ChangedRowId);
                    {
                        int stop = vAccountList.Count - 1;
                        int vInd = 0;
                        if (stop >= vInd)
                        {
                            stop++;
                            do
                            {
                                TRowAccountList vNewRowAccountList = null;
                                vNewRowAccountList = GetOwnerForRow(vAccountList[vInd], vOldRow);
                                // An account with no owning list in the old row, or a missing
                                // target row, is skipped and does not stop the loop.
                                if ((vNewRowAccountList != null) && (vNewRow != null))
                                    FBalanceRowmanagerConvert.RowManager.MoveAccount(vAccountList[vInd], vNewRowAccountList, vNewRow);
                                vInd++;
                            }
                            while (vInd != stop);
                        }
                    }
                    vAccountList.Free();
                }
            }
        }
        internal void Run()
        {
            if (FBalanceRowmanagerConvert != null)
                MoveAccounts();
        }
        public static void Execute(AuditStorageUnit.TAuditStorageUnit aStorageUnit, TDataRowManager aBalanceSheetRowManager)
        {
            TUpdateBalanceSheet2024_1 vUpdater = new TUpdateBalanceSheet2024_1();
            try
            {
                // Nothing is moved when Init returns false, but Free still runs.
                if (vUpdater.Init(aStorageUnit, aBalanceSheetRowManager))
                    vUpdater.Run();
            }
            finally
            {
                vUpdater.Free();
            }
        }

        public virtual void Dispose()
        {
            // Disposed_ keeps repeated calls from freeing the converter a second time.
            if (!Disposed_)
            {
                if (FBalanceRowmanagerConvert != null)
                    FBalanceRowmanagerConvert.Free();
                Disposed_ = true;
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }
}
