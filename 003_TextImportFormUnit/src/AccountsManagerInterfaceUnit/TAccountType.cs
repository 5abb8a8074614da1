namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// The kind of an account. atNone is the type an account has by default; 003's text import gives its result accounts
    /// (ids starting with 3 to 9) atIncomeStatement.
    /// </summary>
    public enum TAccountType
    {
        atNone,
        atBalanceSheet,
        atIncomeStatement
    }
}
