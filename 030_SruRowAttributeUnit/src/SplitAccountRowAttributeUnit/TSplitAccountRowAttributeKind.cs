using Borland.Delphi;

namespace SplitAccountRowAttributeUnit
{
    /// <summary>
    /// What a split attribute splits; only the account split is named in the code.
    /// </summary>
    [TUnitName("SplitAccountRowAttributeUnit")]
    public enum TSplitAccountRowAttributeKind : byte
    {
        sarakAccount
    }
}
