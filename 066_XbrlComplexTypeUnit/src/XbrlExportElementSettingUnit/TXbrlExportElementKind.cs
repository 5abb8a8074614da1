namespace XbrlExportElementSettingUnit
{
    /// <summary>
    /// The kind of an element setting; its values come in with the parts that use them.
    /// </summary>
    public enum TXbrlExportElementKind : byte
    {
    }
}
