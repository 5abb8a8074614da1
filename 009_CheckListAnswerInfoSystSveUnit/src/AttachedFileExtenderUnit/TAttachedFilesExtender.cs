using System;
using System.Collections.Generic;
using Borland.Delphi;
using Borland.Vcl;

namespace AttachedFileExtenderUnit
{
    /// <summary>
    /// The files attached to one form of the navigation tree (TMvUtil.GetAttachedFilesExtender gives a tree item's): an
    /// extender of the item's model, so it is written and read with the document's models (a "file" element for each
    /// file). A file copied into the archive is an external document of the storage unit the item's models belong to.
    /// The printouts list them after the form.
    /// </summary>
    [TUnitName("AttachedFileExtenderUnit")]
    public class TAttachedFilesExtender : MvModelUnit.IMvExtender
    {
        public const string UniqueId = "attached-files";

        internal MvModelUnit.TMd FMd;

        readonly List<TAttachedFile> FFiles = new List<TAttachedFile>();

        /// <summary>Makes the extenders of the models read from a file.</summary>
        public class TFactory : MvModelUnit.IMvExtenderFactory
        {
            public MvModelUnit.IMvExtender New()
            {
                return new TAttachedFilesExtender();
            }
        }

        /// <summary>The extender of the tree item; nil when no file was ever attached to it.</summary>
        internal static TAttachedFilesExtender GetExtender(MvModelUnit.TMd ItemMd)
        {
            return ItemMd.FindExtender(UniqueId) as TAttachedFilesExtender;
        }

        internal static TAttachedFilesExtender GetOrCreateExtender(MvModelUnit.TMd ItemMd)
        {
            TAttachedFilesExtender Result = GetExtender(ItemMd);
            if (Result == null)
            {
                Result = new TAttachedFilesExtender();
                ItemMd.AddExtender(Result);
            }
            return Result;
        }

        /// <summary>The audit storage unit the item's models belong to (nil for an item of no storage unit).</summary>
        internal AuditStorageUnit.TAuditStorageUnit GetStorageUnit()
        {
            return MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(FMd) as AuditStorageUnit.TAuditStorageUnit;
        }

        public int Count
        {
            get { return FFiles.Count; }
        }

        public TAttachedFile get_Items(int Index)
        {
            return FFiles[Index];
        }

        TAttachedFile Add(TAttachedFile File)
        {
            File.FOwner = this;
            FFiles.Add(File);
            Changed();
            return File;
        }

        /// <summary>The item's model has changed (its observers and the views of its files hear of it).</summary>
        void Changed()
        {
            if (FMd != null)
                FMd.DoChanged(MvModelUnit.TObserverEvent.oeChanged);
        }

        /// <summary>Attaches a reference to a file outside the archive (AutoDelete: -1 the file is removed with the entry).</summary>
        public TAttachedFile AddFileReference(string FilePath, string Description, int AutoDelete)
        {
            TAttachedFile File = Add(new TAttachedFile(FilePath, Description, true, false));
            File.FAutoDelete = AutoDelete;
            return File;
        }

        public TAttachedFile AddReference(string FilePath, string Description)
        {
            return AddFileReference(FilePath, Description, 0);
        }

        /// <summary>
        /// Attaches the file: with CopyIntoArchive a copy of it goes into the archive (an external document of the storage
        /// unit), else the attachment refers to it where it is.
        /// </summary>
        public TAttachedFile AddFile(string FilePath, string Description, bool CopyIntoArchive)
        {
            if (!CopyIntoArchive)
                return AddReference(FilePath, Description);
            ExternalDocumentUnit.TExternalDocument Document = GetStorageUnit().ExternalDocumentManager.AddEmbedded(FilePath, Description, false, "");
            TAttachedFile File = Add(new TAttachedFile(FilePath, Description, false, false));
            File.FDocumentId = Document.DocumentId;
            return File;
        }

        /// <summary>Attaches the web address Url, listed as Description.</summary>
        public TAttachedFile AddUrl(string Description, string Url)
        {
            return Add(new TAttachedFile(Url, Description, false, true));
        }

        public int IndexOf(TAttachedFile File)
        {
            return FFiles.IndexOf(File);
        }

        /// <summary>Takes the attachment away; the copy of an archived file goes out of the archive with it.</summary>
        public void Delete(int Index)
        {
            TAttachedFile File = FFiles[Index];
            ExternalDocumentUnit.TExternalDocument Document = File.GetExternalDocument();
            FFiles.RemoveAt(Index);
            if (Document != null)
                GetStorageUnit().ExternalDocumentManager.Delete(Document, true);
            Changed();
        }

        #region IMvExtender
        public string GetUniqueId()
        {
            return UniqueId;
        }

        public void Init(MvModelUnit.TMd Md)
        {
            FMd = Md;
        }

        public object GetAsObject()
        {
            return this;
        }

        public void Save(IXMLNode ParentElement)
        {
            foreach (TAttachedFile File in FFiles)
            {
                IXMLNode Node = ParentElement.AddChild("file");
                Node.SetAttribute("description", File.Description);
                Node.SetAttribute("path", File.FilePath);
                Node.SetAttribute("reference", File.FReference);
                Node.SetAttribute("link", File.FLink);
                Node.SetAttribute("document", File.FDocumentId.ToString("B"));
                Node.SetAttribute("year", File.FYear);
                Node.SetAttribute("autodelete", File.FAutoDelete);
            }
        }

        public void Load(IXMLNode ParentElement)
        {
            IXMLNodeList Nodes = ParentElement.GetChildNodes();
            for (int I = 0; I < Nodes.GetCount(); I++)
            {
                IXMLNode Node = Nodes.Get(I);
                if (Node.GetNodeName() != "file")
                    continue;
                TAttachedFile File = new TAttachedFile(Attribute(Node, "path"), Attribute(Node, "description"), Attribute(Node, "reference") == "true", Attribute(Node, "link") == "true");
                File.FOwner = this;
                FFiles.Add(File);
                File.FDocumentId = new Guid(Attribute(Node, "document"));
                File.FYear = int.Parse(Attribute(Node, "year"));
                File.FAutoDelete = int.Parse(Attribute(Node, "autodelete"));
            }
        }

        static string Attribute(IXMLNode Node, string Name)
        {
            return Convert.ToString(Node.GetAttribute(Name));
        }
        #endregion
    }
}
