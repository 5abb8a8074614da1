namespace CustomRuntimeRows
{
    /// <summary>A data row of a runtime row manager (043's account and cash flow rows derive from it).</summary>
    [Borland.Delphi.TUnitName("CustomRuntimeRows")]
    public partial class TCustomRuntimeDataRow : CustomDataRows.TCustomDataRow
    {
        public TCustomRuntimeDataRow(RowUnit.TRowManager aRowManager) : base(aRowManager)
        {
        }
    }
}
