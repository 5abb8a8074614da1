using System;
using System.IO;
using System.Xml;
using Borland.Vcl;
using StorageTypes;

namespace ExternalDocumentUnit
{
    /// <summary>
    /// A file attached to the audit document. The storage file holds it as an entry of its manager's entry (the file's
    /// bytes are the entry's data, its name, group and metadata stand in the index); while the document is open the
    /// file lies in a folder of its own among the temporary files (TempFile), where it is opened, printed and copied
    /// from.
    /// </summary>
    [Borland.Delphi.TUnitName("ExternalDocumentUnit")]
    public partial class TExternalDocument
    {
        public const string EntryType = "external-document";

        internal TExternalDocumentManager FManager;
        internal Guid FDocumentId;
        internal string FFileName;
        internal string FDescription;
        internal string FGroupName;
        internal IXMLDocument FMetaData;
        internal string FFilePath;
        protected internal bool Disposed_;

        /// <summary>A document of the manager whose file is (to be) copied to a new temporary folder as aFileName (a name without folder).</summary>
        internal TExternalDocument(TExternalDocumentManager aManager, Guid aDocumentId, string aFileName, string aDescription, string aGroupName, IXMLDocument aMetaData)
        {
            FManager = aManager;
            FDocumentId = aDocumentId;
            FFileName = aFileName;
            FDescription = aDescription ?? "";
            FGroupName = aGroupName ?? "";
            FMetaData = aMetaData;
            FFilePath = Path.Combine(Path.GetTempPath(), "ExternalDocuments", aDocumentId.ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(FFilePath);
        }

        public Guid DocumentId
        {
            get { return FDocumentId; }
        }

        /// <summary>The file's name (without folder).</summary>
        public string FileName
        {
            get { return FFileName; }
        }

        public string Description
        {
            get { return FDescription; }
            set { FDescription = value ?? ""; }
        }

        public string GroupName
        {
            get { return FGroupName; }
        }

        /// <summary>What the program keeps about the document beside the file (nil when nothing).</summary>
        public IXMLDocument MetaData
        {
            get { return FMetaData; }
            set { FMetaData = value; }
        }

        /// <summary>The folder the file lies in while the document is open (with a trailing separator).</summary>
        public string FilePath
        {
            get { return FFilePath; }
        }

        public string CompleteFileName
        {
            get { return FFilePath + FFileName; }
        }

        /// <summary>The file as it lies among the temporary files.</summary>
        public string TempFile
        {
            get { return CompleteFileName; }
        }

        /// <summary>The icon of the file's kind, 32 pixels wide (empty when the system gives none).</summary>
        public TIcon Icon
        {
            get { return GetIcon(32); }
        }

        public TIcon SmallIcon
        {
            get { return GetIcon(16); }
        }

        TIcon GetIcon(int Size)
        {
            TIcon Result = new TIcon();
            try
            {
                using (System.Drawing.Icon Associated = System.Drawing.Icon.ExtractAssociatedIcon(CompleteFileName))
                    if (Associated != null)
                        using (System.Drawing.Bitmap Bitmap = Associated.ToBitmap())
                            Result.Image = new System.Drawing.Bitmap(Bitmap, Size, Size);
            }
            catch (Exception)
            {
            }
            return Result;
        }

        /// <summary>The file can be opened (and printed) once it lies among the temporary files.</summary>
        public bool CanOpen()
        {
            return File.Exists(CompleteFileName);
        }

        /// <summary>Opens the file in the program the system starts for its kind.</summary>
        public void Open()
        {
            WaitDocumentDownloaded(null);
            Borland.Vcl.Units.ShellAPI.ShellExecute(IntPtr.Zero, "open", CompleteFileName, IntPtr.Zero, FilePath, 1);
        }

        /// <summary>
        /// Waits until the file lies among the temporary files: while its loader is queued to extract it or extracting it.
        /// The argument (nil at every call) is shown by no caller.
        /// </summary>
        public void WaitDocumentDownloaded(object aSender)
        {
            TExternalDocumentLoaderData Data = FManager == null ? null : FManager.FindLoaderData(FDocumentId);
            while (Data != null && (Data.State == TExternalDocumentLoaderDataState.eStateQueuedToExtract || Data.State == TExternalDocumentLoaderDataState.eStateExtracting))
                Data.FStateEvent.WaitOne(100);
        }

        public override string ToString()
        {
            return FDescription != "" ? FDescription : FFileName;
        }

        #region IStorageWriteEntry
        public string GetDescription()
        {
            return FDescription;
        }

        public string GetEntryType()
        {
            return EntryType;
        }

        /// <summary>A document whose file is gone from the temporary folder is not written.</summary>
        public bool OkToWrite()
        {
            return File.Exists(CompleteFileName);
        }

        public void WriteChildren(IWriteManager aWriteManager, StorageXmlIndexUnit.IXMLEntryType aParentEntry, TWriteSettings aSettings)
        {
        }

        /// <summary>The file itself (kept when the writer frees the stream).</summary>
        public TStream WriteFirst(TWriteSettings aSettings)
        {
            return new StorageFileStreamUnit.TStorageFileStream(CompleteFileName, TFileStream.fmOpenRead, false);
        }

        public TStream WriteNext(TWriteSettings aSettings)
        {
            return null;
        }

        /// <summary>The document's id, file name and group, and its metadata as a child element.</summary>
        public void WriteToIndex(IXMLNode aNode, TWriteSettings aSettings)
        {
            aNode.SetAttribute("id", FDocumentId.ToString("B"));
            aNode.SetAttribute("filename", FFileName);
            aNode.SetAttribute("group", FGroupName);
            if (FMetaData != null && FMetaData.GetDocumentElement() != null)
            {
                XmlNode Node = (XmlNode)aNode.GetDOMNode();
                XmlNode MetaData = Node.AppendChild(Node.OwnerDocument.CreateElement(MetaDataTag));
                MetaData.AppendChild(Node.OwnerDocument.ImportNode((XmlNode)FMetaData.GetDocumentElement().GetDOMNode(), true));
            }
        }

        internal const string MetaDataTag = "metadata";
        #endregion

        #region ICloudWriteEntry
        /// <summary>No cloud store is joined to this program: sending a document to one fails.</summary>
        public void SendToCloud(int aCloudAssignmentId, Guid aTransactionId)
        {
            throw new EExternalDocumentStorageException("No cloud store holds external documents: " + FFileName);
        }

        public void SendToCloudAborted(int aCloudAssignmentId, Guid aTransactionId)
        {
        }
        #endregion

        /// <summary>The temporary folder goes with the document.</summary>
        public void Dispose()
        {
            if (Disposed_)
                return;
            Disposed_ = true;
            try
            {
                if (Directory.Exists(FFilePath))
                    Directory.Delete(FFilePath, true);
            }
            catch (IOException)
            {
            }
        }

        public void Free()
        {
            Dispose();
        }
    }

    internal partial class EExternalDocumentStorageException
    {
        public EExternalDocumentStorageException(string Message) : base(Message)
        {
        }
    }
}
