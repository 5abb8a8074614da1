using System;
using AccountRowIntervalUnit;
using AccountRowModelManagerUnit;
using AccountRows;
using RowUnit;

namespace DataRowManagerConvertUnit
{
    /// <summary>What CopyRow takes over from the master row.</summary>
    [Flags]
    public enum TCopyOptions
    {
        coCaption = 1,
    }

    /// <summary>How AddRow adds the master row: aoDeleteIntervals adds it without its account intervals.</summary>
    [Flags]
    public enum TAddOptions
    {
        aoDeleteIntervals = 1,
    }

    /// <summary>
    /// Brings a document's row manager up to its template: the master row manager is the template's row manager of the
    /// same id (the row manager template the document was made from, found in the host's template folders), from which
    /// rows are added and row texts copied.
    /// </summary>
    [Borland.Delphi.TUnitName("DataRowManagerConvertUnit")]
    public class TDataRowManagerConvert : IDisposable
    {
        internal TDataRowManager FRowManager;
        internal TDataRowManager FMasterRowManager;

        public TDataRowManager RowManager
        {
            get { return FRowManager; }
        }

        public TDataRowManager MasterRowManager
        {
            get { return FMasterRowManager; }
        }

        /// <summary>
        /// Takes the row manager to convert; with aLoadMaster the master is read from the document's row manager template
        /// (metadata mdAccountsManagerTemplateName); without a template the master holds no rows.
        /// </summary>
        public void Init(TDataRowManager aRowManager, AuditStorageUnit.TAuditStorageUnit aStorageUnit, bool aLoadMaster)
        {
            FRowManager = aRowManager;
            if (aLoadMaster)
                FMasterRowManager = ReadMaster(aStorageUnit.AccountRowModelManager.FindTemplateFile(aStorageUnit.GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdAccountsManagerTemplateName)));
            if (FMasterRowManager == null)
                FMasterRowManager = new TDataRowManager(null, null);
        }

        internal TDataRowManager ReadMaster(string aTemplateFile)
        {
            if (aTemplateFile == "")
                return null;
            PelviZo.TMEPStorageUnit Template = new PelviZo.TMEPStorageUnit();
            // a template read only in part still gives the row managers that were read
            AuditStorageUnit.TAuditStorageUnit.ReadRowManagerTemplate(aTemplateFile, Template);
            return ((TAccountRowModelManager)Template.InsertModelManager(typeof(TAccountRowModelManager))).FindRowManager(FRowManager.Id) as TDataRowManager;
        }

        /// <summary>Takes over from the master row aId what aOptions name into the row manager's row aId (when both have it).</summary>
        public void CopyRow(string aId, TCopyOptions aOptions)
        {
            TDataRow Master = (TDataRow)FMasterRowManager.FindRow(aId);
            TDataRow Row = (TDataRow)FRowManager.FindRow(aId);
            if (Master == null || Row == null)
                return;
            if ((aOptions & TCopyOptions.coCaption) != 0)
                Row.Caption = Master.Caption;
        }

        /// <summary>
        /// Adds the master row aId to the row manager, after the row that comes before it in the master (first when none
        /// does), with the master's account intervals unless aoDeleteIntervals; nothing when the master lacks the row or the
        /// row manager has it already.
        /// </summary>
        public void AddRow(string aId, TAddOptions aOptions)
        {
            TDataRow Master = (TDataRow)FMasterRowManager.FindRow(aId);
            if (Master == null || FRowManager.FindRow(aId) != null)
                return;
            TDataRow Row = new TDataRow(FRowManager);
            Row.Id = Master.Id;
            Row.Caption = Master.Caption;
            if ((aOptions & TAddOptions.aoDeleteIntervals) == 0)
                for (int I = 0; I < Master.AccountIntervals.Count; I++)
                    Row.AddAccountInterval(Master.AccountIntervals[I].Interval);
            TRow After = null;
            for (TRow Previous = FMasterRowManager.GetNextRow(null); Previous != Master; Previous = Previous.GetNextRow())
            {
                TRow Found = FRowManager.FindRow(((TDataRow)Previous).Id);
                if (Found != null)
                    After = Found;
            }
            FRowManager.MoveRowAfter(Row, After);
        }

        public void Free()
        {
            Dispose();
        }

        public void Dispose()
        {
        }
    }
}
