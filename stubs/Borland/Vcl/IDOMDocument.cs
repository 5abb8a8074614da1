// Stand-in for Borland.Vcl's IDOMDocument (XmlDom unit): the DOM document under an IXMLDocument, here a System.Xml.XmlDocument.
using System.Xml;

namespace Borland.Vcl
{
    public sealed class IDOMDocument : IDOMParseOptions
    {
        readonly XmlDocument FDoc;

        internal IDOMDocument(XmlDocument Doc) { FDoc = Doc; }

        /// <summary>A copy of a node of another document, owned by this one (not yet placed in it).</summary>
        public IDOMNode importNode(IDOMNode ImportedNode, bool Deep) { return FDoc.ImportNode(ImportedNode, Deep); }

        public bool preserveWhiteSpace { get { return FDoc.PreserveWhitespace; } set { FDoc.PreserveWhitespace = value; } }
    }
}
