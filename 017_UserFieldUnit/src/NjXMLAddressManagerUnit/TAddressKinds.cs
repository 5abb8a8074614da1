using System;

namespace NjXMLAddressManagerUnit
{
    /// <summary>
    /// The kinds of address an address walk asks for (a set); no kind is named anywhere in the tree.
    /// </summary>
    [Flags]
    [Borland.Delphi.TUnitName("NjXMLAddressManagerUnit")]
    public enum TAddressKinds
    {
    }
}
