using System;
using System.Collections.Generic;
using System.IO;
using Borland.Delphi;
using Borland.Vcl;
using StorageTypes;

namespace ExternalDocumentUnit
{
    /// <summary>
    /// The external documents of a storage unit (files attached to the audit document), a model manager of its storage
    /// unit. Documents on their way to or from the document's store are listed with their loader's state: the document
    /// cannot be closed until they are through.
    /// </summary>
    [TUnitName("ExternalDocumentUnit")]
    public partial class TExternalDocumentManager : TorvaVio.TMEPModelManager, IStorageWriteEntry
    {
        public const string EntryType = "external-document-manager";

        internal readonly TExternalDocumentList FDocuments = new TExternalDocumentList();

        readonly List<TExternalDocumentLoaderData> FLoaderData = new List<TExternalDocumentLoaderData>();

        /// <summary>Lists a document being loaded or saved (its state tells which).</summary>
        public void AddLoaderData(TExternalDocumentLoaderData aData)
        {
            FLoaderData.Add(aData);
        }

        /// <summary>Whether the document may be closed: no external document is queued or being extracted, saved or deleted.</summary>
        public bool CanDeleteAll()
        {
            foreach (TExternalDocumentLoaderData Data in FLoaderData)
                switch (Data.State)
                {
                    case TExternalDocumentLoaderDataState.eStateQueuedToExtract:
                    case TExternalDocumentLoaderDataState.eStateExtracting:
                    case TExternalDocumentLoaderDataState.eStateQueuedToSave:
                    case TExternalDocumentLoaderDataState.eStateSaving:
                    case TExternalDocumentLoaderDataState.eStateQueuedToDelete:
                    case TExternalDocumentLoaderDataState.eStateDeleting:
                        return false;
                }
            return true;
        }
    
        /// <summary>The loader data of the document (nil when none is listed).</summary>
        internal TExternalDocumentLoaderData FindLoaderData(Guid aDocumentId)
        {
            foreach (TExternalDocumentLoaderData Data in FLoaderData)
                if (Data.DocumentId == aDocumentId)
                    return Data;
            return null;
        }

        public int Count
        {
            get { return FDocuments.Count; }
        }

        public TExternalDocument get_Documents(int Index)
        {
            return (TExternalDocument)FDocuments.get_Items(Index);
        }

        public TExternalDocument this[int Index]
        {
            get { return get_Documents(Index); }
        }

        /// <summary>The document with the id; nil when the manager holds none.</summary>
        public TExternalDocument FindDocument(Guid aDocumentId)
        {
            for (int I = 0; I < Count; I++)
                if (get_Documents(I).DocumentId == aDocumentId)
                    return get_Documents(I);
            return null;
        }

        /// <summary>
        /// Copies the file into the document (its temporary folder now, the storage file when the document is saved) under
        /// the description and group, with the metadata. The flag is false at every call; what it switches is shown by no
        /// caller (unused).
        /// </summary>
        public TExternalDocument AddEmbedded(string aFileName, string aDescription, IXMLDocument aMetaData, bool aFlag, string aGroupName)
        {
            TExternalDocument Result = new TExternalDocument(this, Guid.NewGuid(), Path.GetFileName(aFileName), aDescription, aGroupName, aMetaData);
            try
            {
                File.Copy(aFileName, Result.CompleteFileName, true);
            }
            catch
            {
                Result.Free();
                throw;
            }
            Add(Result);
            return Result;
        }

        public TExternalDocument AddEmbedded(string aFileName, string aDescription, bool aFlag, string aGroupName)
        {
            return AddEmbedded(aFileName, aDescription, null, aFlag, aGroupName);
        }

        internal void Add(TExternalDocument aDocument)
        {
            aDocument.FManager = this;
            FDocuments.Add(aDocument);
            Changed();
        }

        /// <summary>Takes the document out of the document; aFree also frees it (its temporary folder is deleted).</summary>
        public void Delete(TExternalDocument aDocument, bool aFree)
        {
            FDocuments.Extract(aDocument);
            if (aFree)
                aDocument.Free();
            Changed();
        }

        /// <summary>Prints the file with the program the system starts for its kind.</summary>
        public void Print(TExternalDocument aDocument)
        {
            aDocument.WaitDocumentDownloaded(null);
            Borland.Vcl.Units.ShellAPI.ShellExecute(IntPtr.Zero, "print", aDocument.CompleteFileName, IntPtr.Zero, aDocument.FilePath, 5);
        }

        void Changed()
        {
            if (StorageUnit != null)
                StorageUnit.SetAnythingChanged(true);
        }

        public override void Destroy()
        {
            FDocuments.Free();
            base.Destroy();
        }

        #region IStorageWriteEntry: the manager's entry holds the documents' entries
        public string GetDescription()
        {
            return "External documents";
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
            for (int I = 0; I < Count; I++)
                aWriteManager.WriteEntry(get_Documents(I), aParentEntry);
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
        #endregion
    }
}
