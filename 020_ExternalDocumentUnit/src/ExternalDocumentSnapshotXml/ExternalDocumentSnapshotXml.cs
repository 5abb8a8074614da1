#pragma warning disable 0108
#pragma warning disable 1591


namespace ExternalDocumentSnapshotXml
{
    using Borland.Delphi;
    using Borland.Vcl;

    public partial class TXMLED_SnapshotType : Borland.Vcl.TXMLNode, IXMLED_SnapshotType
    {
    }

    public partial class TXMLChildlistType : Borland.Vcl.TXMLNodeCollection, IXMLChildlistType
    {
    }

    public partial class TXMLItemType : Borland.Vcl.TXMLNode, IXMLItemType
    {
    }
}
