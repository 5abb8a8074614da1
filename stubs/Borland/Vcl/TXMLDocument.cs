// Stand-in for Borland.Vcl's TXMLDocument (XmlDoc unit): IXMLDocument over System.Xml.XmlDocument.
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace Borland.Vcl
{
    public class TXMLDocument : IXMLDocument, IDisposable
    {
        XmlDocument FDoc = new XmlDocument();
        TXMLDocOptions FOptions = TXMLDocOptions.doNodeAutoCreate | TXMLDocOptions.doAttrNull | TXMLDocOptions.doAutoPrefix | TXMLDocOptions.doNamespaceDecl;
        string FEncoding = "";
        string FVersion = "1.0";
        bool FActive;
        string FFileName = "";
        readonly TStringList FXML = new TStringList();

        /// <summary>
        /// AOwner is ignored here, unlike VCL, where the owner component takes ownership of the
        /// document.
        /// </summary>
        public TXMLDocument(System.ComponentModel.Component AOwner) { }

        /// <summary>The document of the file, read (made active) at once, as Delphi's TXMLDocument.Create(FileName).</summary>
        public TXMLDocument(string AFileName) { FFileName = AFileName; SetActive(true); }

        internal XmlDocument DOM { get { return FDoc; } }

        internal bool AutoCreate { get { return (FOptions & TXMLDocOptions.doNodeAutoCreate) != 0; } }

        public void SetOptions(TXMLDocOptions Value) { FOptions = Value; }
        public TXMLDocOptions GetOptions() { return FOptions; }
        /// <summary>
        /// Only poPreserveWhiteSpace has any effect here: the other parse options are dropped,
        /// whereas VCL passes them on to the DOM implementation that parses the document.
        /// </summary>
        public void SetParseOptions(TParseOptions Value) { FDoc.PreserveWhitespace = (Value & TParseOptions.poPreserveWhiteSpace) != 0; }
        public TParseOptions GetParseOptions() { return FDoc.PreserveWhitespace ? TParseOptions.poPreserveWhiteSpace : 0; }
        public IDOMDocument GetDOMDocument() { return new IDOMDocument(FDoc); }

        public void SetActive(bool Value)
        {
            if (Value && !FActive && FFileName.Length > 0)
                FDoc.Load(FFileName);
            else if (Value && !FActive && FXML.Count > 0)
                FDoc.LoadXml(FXML.Text);
            if (!Value)
                FDoc = new XmlDocument();
            FActive = Value;
        }

        public bool GetActive() { return FActive; }
        public void SetEncoding(string Value) { FEncoding = Value ?? ""; }
        public string GetEncoding() { return FEncoding; }
        public void SetVersion(string Value) { FVersion = Value; }

        public IXMLNode GetDocumentElement()
        {
            return TXMLNode.Wrap(FDoc.DocumentElement, this);
        }

        /// <summary>The document element as a node of DocNodeClass; an empty document gets a TagName element first.</summary>
        public IXMLNode GetDocBinding(string TagName, Borland.Delphi.TClass DocNodeClass, string NamespaceURI)
        {
            FActive = true;
            if (FDoc.DocumentElement == null)
                FDoc.AppendChild(FDoc.CreateElement(TagName, NamespaceURI ?? ""));
            return TXMLNode.Create(DocNodeClass.InstanceType, FDoc.DocumentElement, null, this);
        }

        public void SetDocumentElement(IXMLNode Value)
        {
            FActive = true;
            XmlNode N = Value.GetDOMNode();
            if (N.OwnerDocument != FDoc)
                N = FDoc.ImportNode(N, true);
            if (FDoc.DocumentElement != null)
                FDoc.ReplaceChild(N, FDoc.DocumentElement);
            else
                FDoc.AppendChild(N);
        }

        public IXMLNode CreateElement(string TagOrData, string NamespaceURI)
        {
            FActive = true;
            return TXMLNode.Wrap(FDoc.CreateElement(TagOrData, NamespaceURI ?? ""), this);
        }

        public IXMLNode CreateNode(string NameOrData, TNodeType NodeType, string AddlData)
        {
            switch (NodeType)
            {
                case TNodeType.ntText: return TXMLNode.Wrap(FDoc.CreateTextNode(NameOrData), this);
                case TNodeType.ntCData: return TXMLNode.Wrap(FDoc.CreateCDataSection(NameOrData), this);
                case TNodeType.ntComment: return TXMLNode.Wrap(FDoc.CreateComment(NameOrData), this);
                case TNodeType.ntAttribute: return TXMLNode.Wrap(FDoc.CreateAttribute(NameOrData), this);
                default: return TXMLNode.Wrap(FDoc.CreateElement(NameOrData, AddlData ?? ""), this);
            }
        }

        public IXMLNode AddChild(string TagName)
        {
            IXMLNode N = CreateElement(TagName, "");
            SetDocumentElement(N);
            return GetDocumentElement();
        }

        /// <summary>The document has one element, its root: the index has no other place to give.</summary>
        public IXMLNode AddChild(string TagName, int Index) { return AddChild(TagName); }

        public IXMLNodeList GetChildNodes() { return new TXMLNodeList(FDoc, this); }

        public void LoadFromFile(string FileName)
        {
            FFileName = FileName;
            FDoc.Load(FileName);
            FActive = true;
        }

        public void LoadFromStream(TStream Stream) { LoadFromStream(Stream, TXMLEncodingType.xetUnknown); }

        /// <summary>Loads the whole stream, from its start.</summary>
        public void LoadFromStream(TStream Stream, TXMLEncodingType EncodingType)
        {
            Stream.Position = 0;
            byte[] B = new byte[Stream.Size - Stream.Position];
            Stream.ReadBuffer(B, B.Length);
            using (MemoryStream M = new MemoryStream(B))
                FDoc.Load(M);
            FActive = true;
        }

        public void LoadFromXML(string XML)
        {
            FDoc.LoadXml(XML);
            FActive = true;
        }

        byte[] GetBytes()
        {
            Encoding E = FEncoding.Length > 0 ? Encoding.GetEncoding(FEncoding) : new UTF8Encoding(false);
            XmlDeclaration D = FDoc.FirstChild as XmlDeclaration;
            if (D == null)
                FDoc.InsertBefore(FDoc.CreateXmlDeclaration(FVersion, FEncoding.Length > 0 ? FEncoding : null, null), FDoc.FirstChild);
            else if (FEncoding.Length > 0)
                D.Encoding = FEncoding;
            else
                E = D.Encoding.Length > 0 ? Encoding.GetEncoding(D.Encoding) : E;
            XmlWriterSettings S = new XmlWriterSettings { Encoding = E, Indent = (FOptions & TXMLDocOptions.doNodeAutoIndent) != 0 };
            using (MemoryStream M = new MemoryStream())
            {
                using (XmlWriter W = XmlWriter.Create(M, S))
                    FDoc.Save(W);
                return M.ToArray();
            }
        }

        public void SaveToFile(string FileName)
        {
            File.WriteAllBytes(FileName, GetBytes());
        }

        public void SaveToStream(TStream Stream)
        {
            byte[] B = GetBytes();
            Stream.WriteBuffer(B, B.Length);
        }

        /// <summary>The document's text: what the document holds while active; text set here is parsed when it is made active.</summary>
        public TStrings GetXML()
        {
            if (FActive)
                FXML.Text = FDoc.OuterXml;
            return FXML;
        }

        /// <summary>The document as text, declaration included, as SaveToStream writes it.</summary>
        public void SaveToXML(ref string XML)
        {
            byte[] B = GetBytes();
            XmlDeclaration D = FDoc.FirstChild as XmlDeclaration;
            Encoding E = D != null && D.Encoding.Length > 0 ? Encoding.GetEncoding(D.Encoding) : new UTF8Encoding(false);
            using (StreamReader R = new StreamReader(new MemoryStream(B), E, true))
                XML = R.ReadToEnd();
        }

        public void Dispose() { }
    }
}
