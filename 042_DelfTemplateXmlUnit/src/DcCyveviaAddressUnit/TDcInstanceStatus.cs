using Borland.Delphi;

namespace DcCyveviaAddressUnit
{
    /// <summary>Which instance of the form the address means: the lowest one there is, or the one in Instance.</summary>
    [TUnitName("DcCyveviaAddressUnit")]
    public enum TDcInstanceStatus : byte
    {
        dcisFirstInstance,
        dcisUseInstance
    }
}
