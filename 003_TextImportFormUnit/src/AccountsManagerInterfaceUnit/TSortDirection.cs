namespace AccountsManagerInterfaceUnit
{
    /// <summary>The order a query's list comes in.</summary>
    public enum TSortDirection
    {
        sdAscending,
        sdDescending
    }
}
