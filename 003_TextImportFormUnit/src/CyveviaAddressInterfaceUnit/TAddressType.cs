namespace CyveviaAddressInterfaceUnit
{
    /// <summary>The kind of value an address holds (003's account field names the number kFloat, 043's row manager field atFloat).</summary>
    [Borland.Delphi.TUnitName("CyveviaAddressInterfaceUnit")]
    public enum TAddressType
    {
        kFloat,
        atFloat = kFloat
    }
}
