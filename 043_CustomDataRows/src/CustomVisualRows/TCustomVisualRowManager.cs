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
        }

        public CustomDataRows.TCustomDataRowManager DataRowManager { get { return FDataRowManager; } }
    }
}
