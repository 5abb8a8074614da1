namespace StorageXmlIndexUnit
{
    /// <summary>
    /// The index of a storage file (its "file" element): the metadata and the entries.
    /// </summary>
    [Borland.Delphi.TUnitName("StorageXmlIndexUnit")]
    public interface IXMLFileType : Borland.Vcl.IXMLNode
    {
    }
}
