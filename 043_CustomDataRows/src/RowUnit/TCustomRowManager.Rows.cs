using System.Collections.Generic;

namespace RowUnit
{
    public partial class TCustomRowManager
    {
        /// <summary>
        /// The manager's rows in the order they were made (a row joins the manager it is created with).
        /// </summary>
        internal readonly List<TRow> FRows = new List<TRow>();

        /// <summary>
        /// The row after aRow; null gives the first row, and the last row (or a row not in the manager) gives null.
        /// </summary>
        public TRow GetNextRow(TRow aRow)
        {
            int Index = aRow == null ? 0 : FRows.IndexOf(aRow) + 1;
            if (aRow != null && Index == 0)
                return null;
            return Index < FRows.Count ? FRows[Index] : null;
        }
    }
}
