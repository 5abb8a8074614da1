namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// The order an account query lists its accounts in: by account id (062's import control; 003's user field names it
    /// kNr, "by number") or by the accounts' unique ids (062's select-accounts dialog).
    /// </summary>
    public enum TAccountSortOrder
    {
        aoAccountIdAsc,
        soAccountUniqueId,
        kNr = aoAccountIdAsc
    }
}
