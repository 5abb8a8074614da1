namespace AccountRows
{
    public partial class TDataRowManager
    {
        /// <summary>
        /// A new financial year: the rows keep their accounts; their figures are the accounts' balances of the years the
        /// accounts manager holds, which the year's conversion moves on, so the rows hold nothing of their own to move.
        /// </summary>
        public void NewFinancialYear()
        {
        }
    }
}
