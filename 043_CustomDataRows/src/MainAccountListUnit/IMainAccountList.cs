namespace MainAccountListUnit
{
    /// <summary>
    /// The main account list a runtime row manager is made over (043's AccountRows and CashFlowRows managers take it
    /// at creation and observe it through IMainAccountListObserver).
    /// </summary>
    public interface IMainAccountList
    {
        /// <summary>
        /// A new list (the caller frees it) of the accounts (IAccount) whose id lies from aFromAccountId to aToAccountId;
        /// an empty bound leaves that side open.
        /// </summary>
        Borland.Vcl.TList GetAccounts(string aFromAccountId, string aToAccountId);
    }
}
