using System.Xml;
using Borland.Vcl;
using StorageTypes;

namespace DocumentGeneratorModelUnit
{
    /// <summary>
    /// The template written into the storage file, as TDocumentGeneratorModelReadEntry reads it back: its identifier, title,
    /// flags and attributes in the index, its content (the DGD stream) the entry's data.
    /// </summary>
    public partial class TDocumentGeneratorModel : IStorageWriteEntry
    {
        public const string EntryType = "DocumentGeneratorModel";

        public string GetDescription()
        {
            return FTitle;
        }

        public string GetEntryType()
        {
            return EntryType;
        }

        public bool OkToWrite()
        {
            return true;
        }

        public void WriteChildren(IWriteManager aWriteManager, StorageXmlIndexUnit.IXMLEntryType aParentEntry, TWriteSettings aSettings)
        {
        }

        public TStream WriteFirst(TWriteSettings aSettings)
        {
            TMemoryStream Result = new TMemoryStream();
            FDGDStream.SaveToStream(Result);
            return Result;
        }

        public TStream WriteNext(TWriteSettings aSettings)
        {
            return null;
        }

        public void WriteToIndex(IXMLNode aNode, TWriteSettings aSettings)
        {
            aNode.SetAttribute("id", FIdentifier);
            aNode.SetAttribute("title", FTitle);
            aNode.SetAttribute("do-not-compile", FDoNotCompile);
            aNode.SetAttribute("extended-edit", FDGDStream.ExtendedEdit);
            aNode.SetAttribute("system-template", FDGDStream.SystemTemplate);
            FAttributes.WriteToXml((XmlNode)aNode.GetDOMNode());
        }
    }
}
