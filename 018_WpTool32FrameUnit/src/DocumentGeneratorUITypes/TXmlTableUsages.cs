namespace DocumentGeneratorUITypes
{
    /// <summary>
    /// What a table node may be used for (a set); handed to the table frame's view as its bits. No value is named
    /// anywhere in the tree.
    /// </summary>
    [System.Flags]
    [Borland.Delphi.TUnitName("DocumentGeneratorUITypes")]
    public enum TXmlTableUsages
    {
    }
}
