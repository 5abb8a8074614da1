using Borland.Delphi;

namespace SruRowAttributeUnit
{
    /// <summary>
    /// The kind of an SRU row attribute, handed to its constructor; no code names a value.
    /// </summary>
    [TUnitName("SruRowAttributeUnit")]
    public enum TSruRowAttributeKind : byte
    {
    }
}
