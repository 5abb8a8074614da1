namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// The kind of an account. atNone is the type an account has by default; the result account (003's text import) is the
    /// income-statement account under another name (062's SIE import).
    /// </summary>
    public enum TAccountType
    {
        atNone,
        atBalanceSheet,
        atIncomeStatement,
        atResultAccount = atIncomeStatement
    }
}
