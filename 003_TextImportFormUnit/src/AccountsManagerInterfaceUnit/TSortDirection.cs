namespace AccountsManagerInterfaceUnit
{
    /// <summary>The order a query's list comes in (009's audit conversion names the descending order dsBackwards).</summary>
    public enum TSortDirection
    {
        sdAscending,
        sdDescending,
        dsBackwards = sdDescending
    }
}
