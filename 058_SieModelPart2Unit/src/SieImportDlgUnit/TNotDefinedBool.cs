namespace SieImportDlgUnit
{
    /// <summary>A yes/no choice that may also be hidden or not yet made; TNotDefinedBoolSet is the set of them (bit n for ordinal n).</summary>
    [Borland.Delphi.TUnitName("SieImportDlgUnit")]
    public enum TNotDefinedBool : byte
    {
        ndbNotVisible = 0,
        ndbNotSet = 1,
        ndbNo = 2,
        ndbYes = 3,
    }
}
