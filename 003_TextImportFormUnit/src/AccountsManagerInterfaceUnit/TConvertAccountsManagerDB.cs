namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// The event the accounts manager keeps for converting its database (set and read through
    /// Set/GetConvertAccountsManagerDB).
    /// </summary>
    public delegate void TConvertAccountsManagerDB(object Sender);
}
