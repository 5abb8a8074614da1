using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using Borland.Vcl;
using StorageTypes;
using StorageXmlIndexUnit;
using WordProcessorModelUnit;

namespace WordProcessorModelManagerUnit
{
	/// <summary>
	/// The documents written into the storage file, as TWordProcessorModelManagerReadEntry reads them back: an entry without
	/// data whose children are the documents' entries.
	/// </summary>
	public partial class TWordProcessorModelManager : IStorageWriteEntry
	{
		public const string EntryType = "WordProcessorModelManager";

		public string GetDescription()
		{
			return "Word processor documents";
		}

		public string GetEntryType()
		{
			return EntryType;
		}

		public bool OkToWrite()
		{
			return true;
		}

		public void WriteChildren(IWriteManager aWriteManager, IXMLEntryType aParentEntry, TWriteSettings aSettings)
		{
			for (int I = 0; I < ModelsCount; I++)
				aWriteManager.WriteEntry(this[I], aParentEntry);
		}

		public TStream WriteFirst(TWriteSettings aSettings)
		{
			return null;
		}

		public TStream WriteNext(TWriteSettings aSettings)
		{
			return null;
		}

		public void WriteToIndex(IXMLNode aNode, TWriteSettings aSettings)
		{
		}
	}

	/// <summary>
	/// The word-processor manager's entry of a storage file: read into a storage unit (its manager is made) or into a
	/// manager, it reads the documents nested in it into that manager.
	/// </summary>
	[Borland.Delphi.TUnitName("WordProcessorModelManagerUnit")]
	public class TWordProcessorModelManagerReadEntry : TStorageReadEntry
	{
		[CLSCompliant(false), ComVisible(false)]
		public class ClassRef : __n7c7a6a82ae39d148cbf8c363
		{
			public static readonly ClassRef Instance = new ClassRef();

			public ClassRef()
			{
				FInstanceTypeHandle = typeof(TWordProcessorModelManagerReadEntry).TypeHandle;
				FClassParent = __nb235c1e93c71e7796b98d39c;
			}
		}

		public TWordProcessorModelManagerReadEntry(IXMLEntryType aIndexNode, TStorageMetaData MetaData) : base(aIndexNode, MetaData)
		{
		}

		public override bool ReadChildren(IReadManager aReadManager, object aInfo)
		{
			TWordProcessorModelManager Manager = aInfo as TWordProcessorModelManager
				?? (TWordProcessorModelManager)((PelviZo.TMEPStorageUnit)aInfo).InsertModelManager(typeof(TWordProcessorModelManager));
			return ReadChildEntries(aReadManager, Manager);
		}
	}

	/// <summary>
	/// One document of a storage file, read into a manager: the document of the identifier its index node names (made when
	/// the manager has none) takes the title, flag, watermark and attributes of the index node, and the entry's data
	/// becomes its RTF file (a new temporary file).
	/// </summary>
	[Borland.Delphi.TUnitName("WordProcessorModelManagerUnit")]
	public class TWordProcessorModelReadEntry : TStorageReadEntry
	{
		[CLSCompliant(false), ComVisible(false)]
		public class ClassRef : __n7c7a6a82ae39d148cbf8c363
		{
			public static readonly ClassRef Instance = new ClassRef();

			public ClassRef()
			{
				FInstanceTypeHandle = typeof(TWordProcessorModelReadEntry).TypeHandle;
				FClassParent = __nb235c1e93c71e7796b98d39c;
			}
		}

		public TWordProcessorModelReadEntry(IXMLEntryType aIndexNode, TStorageMetaData MetaData) : base(aIndexNode, MetaData)
		{
		}

		public override bool ReadChildren(IReadManager aReadManager, object aInfo)
		{
			TWordProcessorModelManager Manager = (TWordProcessorModelManager)aInfo;
			int Identifier = int.Parse(IndexAttribute("id"));
			TWordProcessorModel Model = Manager.FindModel(Identifier) ?? Manager.InsertModel(Identifier);
			Model.Title = IndexAttribute("title");
			Model.DoNotCompile = IndexAttribute("do-not-compile") == "true";
			Model.Watermark.Text = IndexAttribute("watermark");
			Model.Attributes.ReadFromXml((XmlNode)IndexNode.GetDOMNode());
			if (!IndexNode.HasAttribute(StorageManagerUnit.TStorageManager.DataAttribute))
				return true;
			Model.RTFFileName = CyveviaSystemUtils.TFileUtils.GetTempFileNameWithExtension(".rtf");
			using (FileStream Target = File.Create(Model.RTFFileName))
				return aReadManager.ReadEntryData(this, new TStream(Target));
		}
	}
}
