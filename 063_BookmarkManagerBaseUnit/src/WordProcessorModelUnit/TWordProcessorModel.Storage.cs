using System.IO;
using System.Xml;
using Borland.Vcl;
using StorageTypes;

namespace WordProcessorModelUnit
{
	/// <summary>
	/// The document written into the storage file, as TWordProcessorModelReadEntry reads it back: its identifier, title,
	/// DoNotCompile flag, watermark and attributes in the index, its RTF file the entry's data.
	/// </summary>
	public partial class TWordProcessorModel : IStorageWriteEntry
	{
		public const string EntryType = "WordProcessorModel";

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

		/// <summary>The RTF file (kept when the writer frees the stream); no data while the document has none.</summary>
		public TStream WriteFirst(TWriteSettings aSettings)
		{
			if (FRTFFileName == "" || !File.Exists(FRTFFileName))
				return null;
			return new StorageFileStreamUnit.TStorageFileStream(FRTFFileName, TFileStream.fmOpenRead, false);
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
			aNode.SetAttribute("watermark", FWatermark.Text);
			FAttributes.WriteToXml((XmlNode)aNode.GetDOMNode());
		}
	}
}
