namespace AccountRowManagerXml
{
    /// <summary>
    /// The XML node of one attribute kind's metadata in a row manager's document; the metadata
    /// reads and writes its own child nodes.
    /// </summary>
    public interface IXMLAttributeMetaData : Borland.Vcl.IXMLNode
    {
    }
}
