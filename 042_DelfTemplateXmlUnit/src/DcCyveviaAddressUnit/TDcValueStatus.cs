using Borland.Delphi;

namespace DcCyveviaAddressUnit
{
    /// <summary>Whether the address means an attribute of a field (Field, FieldAttribute) or an attribute of the page or form (Attribute).</summary>
    [TUnitName("DcCyveviaAddressUnit")]
    public enum TDcValueStatus : byte
    {
        dcvsField,
        dcvsAttribute
    }
}
