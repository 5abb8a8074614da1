namespace NjXMLAddressManagerUnit
{
    /// <summary>
    /// What a template address is: a Cyvevia address (akCA: CaAddress), or an address with a condition (a section's
    /// loop address).
    /// </summary>
    [Borland.Delphi.TUnitName("NjXMLAddressManagerUnit")]
    public enum TXMLAddressKind : byte
    {
        akCA,
        xakAddressWithCondition
    }
}
