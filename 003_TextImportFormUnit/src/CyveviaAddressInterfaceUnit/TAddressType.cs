namespace CyveviaAddressInterfaceUnit
{
    /// <summary>
    /// The kind of value an address holds, as a data provider item tells it (IDataProviderItem.ValueType), in the order of
    /// the report compiler's CA type codes (0 unknown ... 5 date and time).
    /// </summary>
    [Borland.Delphi.TUnitName("CyveviaAddressInterfaceUnit")]
    public enum TAddressType
    {
        atUnknown,
        atBoolean,
        atInteger,
        atFloat,
        atString,
        atDateTime
    }
}
