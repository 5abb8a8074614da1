namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// The kind of list an accounts manager notification concerns.
    /// </summary>
    public enum TAMNotifierInterfaceType
    {
        anitFinancialYearList,
        anitAccountingObjectList,
        anitAccountingObjectTypeList
    }
}
