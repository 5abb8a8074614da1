namespace TaExpressionUnit
{
    /// <summary>Which rows a query looks at: debit and credit rows, debit rows only or credit rows only.</summary>
    [Borland.Delphi.TUnitName("TaExpressionUnit")]
    public enum TBothDebitCreditChoice
    {
        bothDebitCreditChoice,
        debitChoice,
        creditChoice
    }
}
