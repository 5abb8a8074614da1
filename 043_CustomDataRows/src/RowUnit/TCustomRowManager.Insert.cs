namespace RowUnit
{
    public partial class TCustomRowManager
    {
        /// <summary>Moves aRow (a row of this manager) to just after aAfter; a null aAfter puts it first.</summary>
        public void MoveRowAfter(TRow aRow, TRow aAfter)
        {
            FRows.Remove(aRow);
            FRows.Insert(aAfter == null ? 0 : FRows.IndexOf(aAfter) + 1, aRow);
        }
    }
}
