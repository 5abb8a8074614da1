namespace NjXMLAddressManagerUnit
{
    /// <summary>
    /// Called for each address of a walk over a template's addresses; it may change the address and hands back a text.
    /// </summary>
    [Borland.Delphi.TUnitName("NjXMLAddressManagerUnit")]
    public delegate void TIterateAddressesExCallback(TAddressKinds AddressKinds, TXMLAddress Address, ref string Result);
}
