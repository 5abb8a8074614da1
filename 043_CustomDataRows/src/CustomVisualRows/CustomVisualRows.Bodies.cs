using Borland.Delphi;

namespace CustomVisualRows
{
    public partial class TCustomVisualDataRow
    {
        internal CustomDataRows.TCustomDataRow FDataRow;
        internal bool FVisible;

        /// <summary>
        /// Shows a data row of the visual manager's data row manager.
        /// </summary>
        public TCustomVisualDataRow(TCustomVisualRowManager aRowmanager, CustomDataRows.TCustomDataRow aRow, bool aVisible = true) : base(aRowmanager)
        {
            FDataRow = aRow;
            FVisible = aVisible;
        }

        public CustomDataRows.TCustomDataRow DataRow { get { return FDataRow; } }

        /// <summary>
        /// The attributes of the data row shown.
        /// </summary>
        public override RowAttributeUnit.TRowAttributeList RowAttributes { get { return FDataRow == null ? null : FDataRow.RowAttributes; } }

        public bool Visible { get { return FVisible; } }
    }

    public partial class TVisualSumRow
    {
        internal TCustomVisualDataRow FParentRow;
        internal bool FTotalSum;

        /// <summary>
        /// The sum under aParentRow, or the grand total (aTotalSum).
        /// </summary>
        public TVisualSumRow(TCustomVisualRowManager aRowmanager, TCustomVisualDataRow aParentRow, bool aTotalSum) : base(aRowmanager)
        {
            FParentRow = aParentRow;
            FTotalSum = aTotalSum;
        }

        public TCustomVisualDataRow ParentRow { get { return FParentRow; } }

        public bool TotalSum { get { return FTotalSum; } }
    }

    public partial class TVisualRowProxy
    {
        internal CustomDataRows.TCustomDataRow FDataRow;

        /// <summary>
        /// Stands for a data row's visual row while the visual rows are made again.
        /// </summary>
        public TVisualRowProxy(CustomDataRows.TCustomDataRow aDataRow)
        {
            FDataRow = aDataRow;
        }
    }

    public partial class TVisualSumRowProxy
    {
        internal CustomDataRows.TCustomDataRow FDataRow;
        internal bool FTotalSum;

        /// <summary>
        /// Stands for the sum row under a data row (or the total sum row) while the visual rows are made again.
        /// </summary>
        public TVisualSumRowProxy(CustomDataRows.TCustomDataRow aDataRow, bool aTotalSum)
        {
            FDataRow = aDataRow;
            FTotalSum = aTotalSum;
        }
    }
}
