using Borland.Delphi;

namespace RowUnit
{
    /// <summary>
    /// A row of a row manager; its members come in with the parts that call them.
    /// </summary>
    [TUnitName("RowUnit")]
    public partial class TRow
    {
        internal TCustomRowManager FRowManager;

        public TRow(TCustomRowManager aRowManager)
        {
            FRowManager = aRowManager;
            if (aRowManager != null)
                aRowManager.FRows.Add(this);
        }
    }
}
