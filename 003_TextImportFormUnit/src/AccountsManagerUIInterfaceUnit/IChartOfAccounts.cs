namespace AccountsManagerUIInterfaceUnit
{
    /// <summary>
    /// A chart of accounts (a standard account plan) that tells the name and type of an account id.
    /// </summary>
    public interface IChartOfAccounts
    {
        /// <summary>The plan's entry for AccountId; null when the plan has none.</summary>
        TAccountInfoObject GetAccountInfo(string AccountId, bool Exact);

        /// <summary>Shows the plan's accounts, from AccountId on.</summary>
        void ShowList(string AccountId);
    }
}
