using System;
using System.Runtime.InteropServices;
using System.Xml;
using Borland.Vcl;
using DocumentGeneratorModelUnit;
using StorageTypes;
using StorageXmlIndexUnit;

namespace DocumentGeneratorModelManagerUnit
{
    /// <summary>
    /// The templates written into the storage file, as TDocumentGeneratorModelManagerReadEntry reads them back: an entry
    /// without data holding the shared settings in the index, whose children are the templates' entries.
    /// </summary>
    public partial class TDocumentGeneratorModelManager : IStorageWriteEntry
    {
        public const string EntryType = "DocumentGeneratorModelManager";

        public string GetDescription()
        {
            return "Document generator templates";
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
            aNode.SetAttribute("use-sum-field-address", FSettings.UseSumFieldAddress);
        }
    }

    /// <summary>
    /// The template manager's entry of a storage file: read into a storage unit (its manager is made) or into a manager,
    /// it sets the shared settings and reads the templates nested in it into that manager.
    /// </summary>
    [Borland.Delphi.TUnitName("DocumentGeneratorModelManagerUnit")]
    public class TDocumentGeneratorModelManagerReadEntry : TStorageReadEntry
    {
        [CLSCompliant(false), ComVisible(false)]
        public class ClassRef : __n7c7a6a82ae39d148cbf8c363
        {
            public static readonly ClassRef Instance = new ClassRef();

            public ClassRef()
            {
                FInstanceTypeHandle = typeof(TDocumentGeneratorModelManagerReadEntry).TypeHandle;
                FClassParent = __nb235c1e93c71e7796b98d39c;
            }
        }

        public TDocumentGeneratorModelManagerReadEntry(IXMLEntryType aIndexNode, TStorageMetaData MetaData) : base(aIndexNode, MetaData)
        {
        }

        public override bool ReadChildren(IReadManager aReadManager, object aInfo)
        {
            TDocumentGeneratorModelManager Manager = aInfo as TDocumentGeneratorModelManager
                ?? (TDocumentGeneratorModelManager)((PelviZo.TMEPStorageUnit)aInfo).InsertModelManager(typeof(TDocumentGeneratorModelManager));
            Manager.Settings.UseSumFieldAddress = Convert.ToString(IndexNode.GetAttribute("use-sum-field-address")) == "true";
            return ReadChildEntries(aReadManager, Manager);
        }
    }

    /// <summary>
    /// One template of a storage file, read into a manager: the template of the identifier its index node names (made when
    /// the manager has none) takes the title, flags and attributes of the index node, and its content from the entry's data.
    /// </summary>
    [Borland.Delphi.TUnitName("DocumentGeneratorModelManagerUnit")]
    public class TDocumentGeneratorModelReadEntry : TStorageReadEntry
    {
        [CLSCompliant(false), ComVisible(false)]
        public class ClassRef : __n7c7a6a82ae39d148cbf8c363
        {
            public static readonly ClassRef Instance = new ClassRef();

            public ClassRef()
            {
                FInstanceTypeHandle = typeof(TDocumentGeneratorModelReadEntry).TypeHandle;
                FClassParent = __nb235c1e93c71e7796b98d39c;
            }
        }

        public TDocumentGeneratorModelReadEntry(IXMLEntryType aIndexNode, TStorageMetaData MetaData) : base(aIndexNode, MetaData)
        {
        }

        public override bool ReadChildren(IReadManager aReadManager, object aInfo)
        {
            TDocumentGeneratorModelManager Manager = (TDocumentGeneratorModelManager)aInfo;
            int Identifier = int.Parse(IndexAttribute("id"));
            TDocumentGeneratorModel Model = Manager.FindModel(Identifier) ?? Manager.InsertModel(Identifier);
            Model.Title = IndexAttribute("title");
            Model.DoNotCompile = IndexAttribute("do-not-compile") == "true";
            Model.DGDStream.ExtendedEdit = IndexAttribute("extended-edit") == "true";
            Model.DGDStream.SystemTemplate = IndexAttribute("system-template") == "true";
            Model.Attributes.ReadFromXml((XmlNode)IndexNode.GetDOMNode());
            TMemoryStream Data = new TMemoryStream();
            if (!aReadManager.ReadEntryData(this, Data))
                return false;
            Model.DGDStream.LoadFromStream(Data);
            return true;
        }
    }
}
