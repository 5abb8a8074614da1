using Borland.Delphi;

namespace CustomDataRows
{
    /// <summary>
    /// A data row of a row manager, carrying the row's attributes (one per attribute kind).
    /// </summary>
    [TUnitName("CustomDataRows")]
    public partial class TCustomDataRow : RowUnit.TRow
    {
        internal RowAttributeUnit.TRowAttributeList FRowAttributes = new RowAttributeUnit.TRowAttributeList();

        public TCustomDataRow(RowUnit.TCustomRowManager aRowManager) : base(aRowManager)
        {
        }

        public RowAttributeUnit.TRowAttributeList RowAttributes
        {
            get { return FRowAttributes; }
        }
    }
}
