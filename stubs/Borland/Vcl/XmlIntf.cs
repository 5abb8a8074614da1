// Stand-in for Borland.Vcl's XML interfaces (XmlIntf unit): IXMLNode, IXMLNodeList, IXMLDocument and their option types.
using System;

namespace Borland.Vcl
{
    /// <summary>
    /// XmlDoc declares TXMLDocOption as a plain enumeration and TXMLDocOptions as a set of it. Here
    /// both carry the same flag values, so a single option is already a bit mask and converts to
    /// the other type by value.
    /// </summary>
    [Flags]
    public enum TXMLDocOption { doNodeAutoCreate = 1, doNodeAutoIndent = 2, doAttrNull = 4, doAutoPrefix = 8, doNamespaceDecl = 16, doAutoSave = 32 }

    [Flags]
    public enum TXMLDocOptions { doNodeAutoCreate = 1, doNodeAutoIndent = 2, doAttrNull = 4, doAutoPrefix = 8, doNamespaceDecl = 16, doAutoSave = 32 }

    [Flags]
    public enum TParseOptions { poResolveExternals = 1, poValidateOnParse = 2, poPreserveWhiteSpace = 4, poAsyncLoad = 8 }

    public enum TXMLEncodingType { xetUnknown, xetUCS_4BE, xetUCS_4LE, xetUCS_4Order2134, xetUCS_4Order3412, xetUTF_16BE, xetUTF_16LE, xetUTF_8, xetUCS_4Like, xetUTF_16BELike, xetUTF_16LELike, xetUTF_8Like, xetEBCDICLike }

    public enum TNodeType { ntReserved, ntElement, ntAttribute, ntText, ntCData, ntEntityRef, ntEntity, ntProcessingInstr, ntComment, ntDocument, ntDocType, ntDocFragment, ntNotation }

    public interface IXMLNode
    {
        IXMLNodeList GetChildNodes();
        IXMLNodeList GetAttributeNodes();
        IXMLNode AddChild(string TagName);
        IXMLNode AddChild(string TagName, string NamespaceURI);
        IXMLNode AddChild(string TagName, int Index);
        string GetNodeName();
        string GetLocalName();
        TNodeType GetNodeType();
        string GetText();
        void SetText(string Value);
        object GetNodeValue();
        void SetNodeValue(object Value);
        object GetAttribute(string AttrName);
        void SetAttribute(string AttrName, object Value);
        bool HasAttribute(string Name);
        bool GetHasChildNodes();
        bool GetIsTextElement();
        IXMLNode GetParentNode();
        IXMLNode NextSibling();
        IXMLNode PreviousSibling();
        IXMLDocument GetOwnerDocument();
        string GetXML();
        IDOMNode GetDOMNode();
        IXMLNode AddChild(string TagName, string NamespaceURI, bool GenPrefix, int Index);
        IXMLNode CloneNode(bool Deep);
        void DeclareNamespace(string Prefix, string URI);
        IXMLNode FindNamespaceDecl(string NamespaceURI);
        string FindNamespaceURI(string TagOrPrefix);
        object GetAttributeNS(string AttrName, string NamespaceURI);
        void SetAttributeNS(string AttrName, string NamespaceURI, object Value);
        bool HasAttribute(string Name, string NamespaceURI);
        object GetChildValue(object IndexOrName);
        void SetChildValue(object IndexOrName, object Value);
        IXMLNodeCollection GetCollection();
        string GetNamespaceURI();
        string GetPrefix();
        bool GetReadOnly();
        void SetReadOnly(bool Value);
        void Normalize();
        void Resync();
        void TransformNode(IXMLNode stylesheet, ref string output);
        void TransformNode(IXMLNode stylesheet, IXMLDocument output);
    }

    public interface IXMLNodeList
    {
        int GetCount();
        IXMLNode Get(int Index);
        IXMLNode First();
        IXMLNode Last();
        IXMLNode FindNode(string NodeName);
        IXMLNode FindNode(string NodeName, string NamespaceURI);
        int Add(IXMLNode Node);
        int Remove(IXMLNode Node);
        int Delete(int Index);
        int Delete(string Name);
        int IndexOf(IXMLNode Node);
        int IndexOf(string Name);
        void Clear();
        IXMLNode get_Nodes(int Index);
        IXMLNode get_Nodes(string Name);
        IXMLNode GetNode(string Name);
        IXMLNode GetNode(int Index);
        IXMLNode GetNode(object IndexOrName);
    }

    public interface IXMLDocument
    {
        void SetOptions(TXMLDocOptions Value);
        TXMLDocOptions GetOptions();
        void SetParseOptions(TParseOptions Value);
        TParseOptions GetParseOptions();
        IDOMDocument GetDOMDocument();
        void SetActive(bool Value);
        bool GetActive();
        void SetEncoding(string Value);
        string GetEncoding();
        void SetVersion(string Value);
        IXMLNode GetDocumentElement();
        void SetDocumentElement(IXMLNode Value);
        IXMLNode CreateElement(string TagOrData, string NamespaceURI);
        IXMLNode CreateNode(string NameOrData, TNodeType NodeType, string AddlData);
        IXMLNode AddChild(string TagName);
        IXMLNode AddChild(string TagName, int Index);
        IXMLNodeList GetChildNodes();
        IXMLNode GetDocBinding(string TagName, Borland.Delphi.TClass DocNodeClass, string NamespaceURI);
        void LoadFromFile(string FileName);
        void LoadFromStream(TStream Stream);
        void LoadFromStream(TStream Stream, TXMLEncodingType EncodingType);
        void LoadFromXML(string XML);
        void SaveToFile(string FileName);
        void SaveToStream(TStream Stream);
        void SaveToXML(ref string XML);
        TStrings GetXML();
    }
}
