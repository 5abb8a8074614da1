using System;
using Borland.Delphi;

namespace AttachedFileExtenderUnit
{
    /// <summary>
    /// A file attached to a form of the navigation tree: its description and path, or an address on the web. A file copied
    /// into the archive is an external document of the document's storage unit (by its id); the path then is where it was
    /// copied from. Each attached file belongs to a financial year (0 the current one, 1 the one before ...; -1 none).
    /// </summary>
    [TUnitName("AttachedFileExtenderUnit")]
    public class TAttachedFile
    {
        public string Description;
        public string FilePath;
        internal bool FReference;
        internal bool FLink;
        internal TAttachedFilesExtender FOwner;
        internal Guid FDocumentId;
        internal int FYear;
        internal int FAutoDelete;

        public TAttachedFile(string FilePath, string Description, bool Reference, bool Link)
        {
            this.FilePath = FilePath;
            this.Description = Description;
            FReference = Reference;
            FLink = Link;
        }

        /// <summary>The file stands outside the archive; the attachment only refers to it.</summary>
        public bool IsExternalFileReference()
        {
            return FReference;
        }

        /// <summary>The attachment is an address (URL), not a file.</summary>
        public bool IsLink
        {
            get { return FLink; }
        }

        /// <summary>The file is copied into the archive: an external document of the storage unit.</summary>
        public bool IsExternalFile()
        {
            return FDocumentId != Guid.Empty;
        }

        /// <summary>The external document the archived file is; nil for a reference or a link, or when the document is gone.</summary>
        public ExternalDocumentUnit.TExternalDocument GetExternalDocument()
        {
            AuditStorageUnit.TAuditStorageUnit StorageUnit = FOwner == null ? null : FOwner.GetStorageUnit();
            return !IsExternalFile() || StorageUnit == null ? null : StorageUnit.ExternalDocumentManager.FindDocument(FDocumentId);
        }

        /// <summary>The financial year the file belongs to; an archived file keeps it with its external document.</summary>
        public int Year
        {
            get
            {
                ExternalDocumentUnit.TExternalDocument Document = GetExternalDocument();
                return Document != null ? GetExternalDocumentYear(Document) : FYear;
            }
            set
            {
                ExternalDocumentUnit.TExternalDocument Document = GetExternalDocument();
                if (Document != null)
                    SetExternalDocumentYear(Document, value);
                else
                    FYear = value;
            }
        }

        internal const string YearAttribute = "year";

        /// <summary>The financial year kept in the external document's metadata (0 when it keeps none).</summary>
        public static int GetExternalDocumentYear(ExternalDocumentUnit.TExternalDocument Document)
        {
            Borland.Vcl.IXMLNode Root = Document.MetaData == null ? null : Document.MetaData.GetDocumentElement();
            int Result;
            return Root != null && Root.HasAttribute(YearAttribute) && int.TryParse(Convert.ToString(Root.GetAttribute(YearAttribute)), out Result) ? Result : 0;
        }

        public static void SetExternalDocumentYear(ExternalDocumentUnit.TExternalDocument Document, int Year)
        {
            if (Document.MetaData == null || Document.MetaData.GetDocumentElement() == null)
            {
                Borland.Vcl.TXMLDocument MetaData = new Borland.Vcl.TXMLDocument((System.ComponentModel.Component)null);
                MetaData.SetActive(true);
                MetaData.AddChild("attached-file");
                Document.MetaData = MetaData;
            }
            Document.MetaData.GetDocumentElement().SetAttribute(YearAttribute, Year);
            if (Document.FManager != null && Document.FManager.StorageUnit != null)
                Document.FManager.StorageUnit.SetAnythingChanged(true);
        }
    }
}
