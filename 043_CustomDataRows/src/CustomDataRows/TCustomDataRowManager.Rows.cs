using RowUnit;

namespace CustomDataRows
{
    public abstract partial class TCustomDataRowManager
    {
        /// <summary>The manager's data row with the id aId; null when it has none.</summary>
        public TCustomDataRow FindRow(string aId)
        {
            for (TRow Row = GetNextRow(null); Row != null; Row = GetNextRow(Row))
            {
                TCustomDataRow DataRow = Row as TCustomDataRow;
                if (DataRow != null && DataRow.Id == aId)
                    return DataRow;
            }
            return null;
        }
    }
}
