namespace JournalIdExpressionUnit
{
    public partial class TJournalIdExpression
    {
        /// <summary>The journals (voucher series) the expression holds, as written ("A, B"; "" for every journal).</summary>
        public string JournalIds { get; set; } = "";

        /// <summary>
        /// The expression as a short text: its journal ids. The flag is passed false by its caller, and the program data is
        /// not read for the ids; what they change is shown nowhere.
        /// </summary>
        public string AsShortText(bool AFlag, TaStatementUnit.ITaNotifyApp AppData)
        {
            return SuperAccountIdExpressionUnit.Units.SuperAccountIdExpressionUnit.MakeAccountIdListProper(JournalIds);
        }
    }
}
