namespace AccountIdExpressionUnit
{
    /// <summary>A query's list of account ids (SuperAccountIdExpressionUnit's syntax: ids and intervals, "1910, 1930-1939").</summary>
    [Borland.Delphi.TUnitName("AccountIdExpressionUnit")]
    public class TAccountIdList : TaExpressionUnit.TTaExpression
    {
        private string FAccountIds = "";

        /// <summary>The list, made proper when it is set.</summary>
        public string AccountIds
        {
            get { return FAccountIds; }
            set { FAccountIds = SuperAccountIdExpressionUnit.Units.SuperAccountIdExpressionUnit.MakeAccountIdListProper(value); }
        }

        /// <summary>The list as it is shown.</summary>
        public string GetAsText()
        {
            return FAccountIds;
        }
    }
}
