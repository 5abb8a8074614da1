namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// The accounts database's miscellaneous data (metadata): the chart of accounts type and the
    /// currency used.
    /// </summary>
    public interface IXMLMiscDataType
    {
        string ChartOfAccountsType { get; set; }
        string UsedCurrency { get; set; }
    }
}
