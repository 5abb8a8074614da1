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
        xakAddressWithCondition,
        /// <summary>The Cyvevia address kind (003's and 043's user fields name akCA so).</summary>
        kAddressContext = akCA,
        /// <summary>The Cyvevia address kind (043's row manager field names it so).</summary>
        adAddressClass = akCA
    }
}
