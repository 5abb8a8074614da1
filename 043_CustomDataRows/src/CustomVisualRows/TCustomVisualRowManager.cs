using Borland.Delphi;

namespace CustomVisualRows
{
    /// <summary>
    /// Shows a data row manager's rows as visual rows (its own rows).
    /// </summary>
    [TUnitName("CustomVisualRows")]
    public partial class TCustomVisualRowManager : RowUnit.TRowManager
    {
        internal CustomDataRows.TCustomDataRowManager FDataRowManager;

        public TCustomVisualRowManager(CustomDataRows.TCustomDataRowManager aDataRowManager)
        {
            FDataRowManager = aDataRowManager;
            if (aDataRowManager != null)
                aDataRowManager.AddChangeHandler(DataRowsChanged);
        }

        // The data rows changed: the observers are told the visual rows did.
        void DataRowsChanged(object Sender)
        {
            NotifyObservers(TVisualRowManagerCommand.vrmcChanged, null);
        }

        public CustomDataRows.TCustomDataRowManager DataRowManager { get { return FDataRowManager; } }
    }
}
