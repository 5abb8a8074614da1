namespace ReTypes
{
    /// <summary>Whether a post's accounts are balance sheet or income statement accounts.</summary>
    [Borland.Delphi.TUnitName("ReTypes")]
    public enum TPostAccountType
    {
        pacBalance,
        pacIncome
    }

    /// <summary>A set of post account kinds (one flag a TPostAccountType, in its order).</summary>
    [System.Flags]
    [Borland.Delphi.TUnitName("ReTypes")]
    public enum TPostAccountTypeSet
    {
        pacBalance = 1 << TPostAccountType.pacBalance,
        pacIncome = 1 << TPostAccountType.pacIncome
    }
}
