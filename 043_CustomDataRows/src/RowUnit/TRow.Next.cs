namespace RowUnit
{
    public partial class TRow
    {
        /// <summary>
        /// The row after this one in its manager, or null for the last (or a row without a manager).
        /// </summary>
        public TRow GetNextRow()
        {
            return FRowManager == null ? null : FRowManager.GetNextRow(this);
        }
    }
}
