namespace StorageXmlIndexUnit
{
    /// <summary>
    /// One "entry" element of a storage file's index, by its type; entries nest.
    /// </summary>
    [Borland.Delphi.TUnitName("StorageXmlIndexUnit")]
    public interface IXMLEntryType : Borland.Vcl.IXMLNode
    {
        string EntryType { get; }
    }
}
