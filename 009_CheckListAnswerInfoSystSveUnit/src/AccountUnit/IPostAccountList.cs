namespace AccountUnit
{
    /// <summary>An account as a post holds it: its closing balance of a financial year.</summary>
    public interface IAccount
    {
        string GetAccountId();

        /// <summary>The closing balance ("UB") of financial year Year (1 the current one, 2 the one before ...); 0 without one.</summary>
        double GetUB(int Year);
    }

    /// <summary>The accounts of a post.</summary>
    public interface IAccountList
    {
        int GetAccountCount();
        IAccount GetAccount(int Index);
    }

    /// <summary>The accounts of the audit programme's posts.</summary>
    public interface IPostAccountList
    {
        /// <summary>The accounts of the post PostId; nil when no row manager holds the post.</summary>
        IAccountList GetAccountList(string PostId);
    }
}
