namespace XbrlExportElementSettingUnit
{
    /// <summary>
    /// The kind of an element setting: a plain element (a value), a tuple (its children are the tuple's elements), a
    /// hypercube (a table of values) or a leader string (a text the report leads a section with).
    /// </summary>
    public enum TXbrlExportElementKind : byte
    {
        txekElement,
        txekTuple,
        txekHypercube,
        txekLeaderString
    }
}
