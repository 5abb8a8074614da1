using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using Borland.Vcl;
using StorageTypes;
using StorageXmlIndexUnit;

namespace ExternalDocumentUnit
{
    /// <summary>
    /// The external document manager's entry of a storage file: read into a storage unit (its manager is made) or into a
    /// manager, it reads the documents nested in it into that manager.
    /// </summary>
    [Borland.Delphi.TUnitName("ExternalDocumentUnit")]
    public partial class TExternalDocumentManagerStorageReadEntry
    {
        [CLSCompliant(false), ComVisible(false)]
        public class ClassRef : TStorageReadEntry.__n7c7a6a82ae39d148cbf8c363
        {
            public static readonly ClassRef Instance = new ClassRef();

            public ClassRef()
            {
                FInstanceTypeHandle = typeof(TExternalDocumentManagerStorageReadEntry).TypeHandle;
                FClassParent = __nb235c1e93c71e7796b98d39c;
            }

            public override object __n44d8890f883820620ec58307(IXMLEntryType aIndexNode, TStorageMetaData MetaData, int? aCloudAssignmentId)
            {
                return new TExternalDocumentManagerStorageReadEntry(aIndexNode, MetaData, aCloudAssignmentId);
            }
        }

        public TExternalDocumentManagerStorageReadEntry(IXMLEntryType aIndexNode, TStorageMetaData MetaData, int? aCloudAssignmentId) : base(aIndexNode, MetaData, aCloudAssignmentId)
        {
        }

        public override bool ReadChildren(IReadManager aReadManager, object aInfo)
        {
            TExternalDocumentManager Manager = aInfo as TExternalDocumentManager
                ?? (TExternalDocumentManager)((PelviZo.TMEPStorageUnit)aInfo).InsertModelManager(typeof(TExternalDocumentManager));
            return ReadChildEntries(aReadManager, Manager);
        }
    }

    /// <summary>
    /// One external document of a storage file: read into a manager, the document is made with the id, name, group,
    /// description and metadata of its index node and its file is copied from the entry's data into its temporary folder.
    /// </summary>
    [Borland.Delphi.TUnitName("ExternalDocumentUnit")]
    internal partial class TExternalDocumentStorageReadEntry
    {
        [CLSCompliant(false), ComVisible(false)]
        public class ClassRef : TStorageReadEntry.__n7c7a6a82ae39d148cbf8c363
        {
            public static readonly ClassRef Instance = new ClassRef();

            public ClassRef()
            {
                FInstanceTypeHandle = typeof(TExternalDocumentStorageReadEntry).TypeHandle;
                FClassParent = __nb235c1e93c71e7796b98d39c;
            }

            public override object __n44d8890f883820620ec58307(IXMLEntryType aIndexNode, TStorageMetaData MetaData, int? aCloudAssignmentId)
            {
                return new TExternalDocumentStorageReadEntry(aIndexNode, MetaData, aCloudAssignmentId);
            }
        }

        public TExternalDocumentStorageReadEntry(IXMLEntryType aIndexNode, TStorageMetaData MetaData, int? aCloudAssignmentId) : base(aIndexNode, MetaData, aCloudAssignmentId)
        {
        }

        public override bool ReadChildren(IReadManager aReadManager, object aInfo)
        {
            TExternalDocumentManager Manager = (TExternalDocumentManager)aInfo;
            IXMLDocument DocumentMetaData = null;
            foreach (XmlNode N in ((XmlNode)IndexNode.GetDOMNode()).ChildNodes)
                if (N.Name == TExternalDocument.MetaDataTag && N.FirstChild != null)
                {
                    DocumentMetaData = new TXMLDocument((System.ComponentModel.Component)null);
                    DocumentMetaData.LoadFromXML(N.InnerXml);
                }
            TExternalDocument Document = new TExternalDocument(Manager, new Guid(IndexAttribute("id")), IndexAttribute("filename"), IndexAttribute("description"), IndexAttribute("group"), DocumentMetaData);
            bool Result;
            using (FileStream Target = File.Create(Document.CompleteFileName))
                Result = aReadManager.ReadEntryData(this, new TStream(Target));
            if (!Result)
            {
                Document.Free();
                return false;
            }
            Manager.FDocuments.Add(Document);
            return base.ReadChildren(aReadManager, aInfo);
        }
    }

    /// <summary>Makes the external document manager for the model manager factory.</summary>
    internal partial class TExternalDocumentManagerCreator
    {
        public DataModelTypes.IMEPModelManager CreateModelManager()
        {
            return new TExternalDocumentManager();
        }
    }
}
