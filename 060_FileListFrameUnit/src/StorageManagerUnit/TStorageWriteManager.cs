/*
 * Builds a storage file's index in memory as XML and writes it with each entry's data into one zip
 * archive. The constructor puts the root and metadata into the index. WriteEntry adds an entry
 * element under its parent and saves the entry's data chunks to a numbered file in a temporary
 * folder. It then hands itself to the entry's WriteChildren so nested entries can go under that
 * node. DoneWrite zips the index and the temporary files over the target file. Dispose removes the
 * folder, so it must come after DoneWrite.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Borland.Vcl;
using Ionic.Zip;
using StorageTypes;
using StorageXmlIndexUnit;

namespace StorageManagerUnit
{
    /// <summary>
    /// Writes one storage file: the index ("index.xml": the metadata, then the entries as they are written, nested as
    /// their writers nest them) and each entry's data as an archive member that its index node names. The data is
    /// gathered in temporary files; DoneWrite zips them with the index into the file, replacing what it held.
    /// </summary>
    [Borland.Delphi.TUnitName("StorageManagerUnit")]
    internal class TStorageWriteManager : IWriteManager
    {
        readonly string FFileName;
        readonly TWriteSettings FSettings;
        readonly XmlDocument FIndex = new XmlDocument();
        readonly TXMLFileType FFileNode;
        readonly Dictionary<string, string> FMembers = new Dictionary<string, string>();
        /// <summary>
        /// Each instance gets its own folder through the GUID. WriteData creates it only when an
        /// entry has data.
        /// </summary>
        readonly string FTempDir = Path.Combine(Path.GetTempPath(), "storage" + Guid.NewGuid().ToString("N"));

        public TStorageWriteManager(string aFileName, TStorageMetaData aMetaData, TWriteSettings aSettings)
        {
            FFileName = aFileName;
            // A null argument is replaced, so entries and GetSettings never see null settings.
            FSettings = aSettings ?? new TWriteSettings();
            XmlElement Root = FIndex.CreateElement(TXMLFileType.TagName);
            FIndex.AppendChild(Root);
            XmlElement MetaData = FIndex.CreateElement(TXMLFileType.MetaDataTag);
            Root.AppendChild(MetaData);
            // Items follow FTags, which is the order the tags were first set. Each value is read
            // through the indexer.
            if (aMetaData != null)
                foreach (string Tag in aMetaData.FTags)
                {
                    XmlElement Item = FIndex.CreateElement(TXMLFileType.MetaDataItemTag);
                    Item.SetAttribute("name", Tag);
                    Item.InnerText = aMetaData[Tag];
                    MetaData.AppendChild(Item);
                }
            // The root wrapper is the parent of every top-level entry.
            FFileNode = new TXMLFileType(Root, null, null);
        }

        public TWriteSettings GetSettings()
        {
            return FSettings;
        }

        public IXMLEntryType WriteEntry(IStorageWriteEntry aEntry, IXMLEntryType aParentEntry)
        {
            // A refused entry adds nothing to the index and none of its children are written.
            if (!aEntry.OkToWrite())
                return null;
            XmlNode Parent = aParentEntry != null ? (XmlNode)aParentEntry.GetDOMNode() : (XmlNode)FFileNode.GetDOMNode();
            XmlElement Element = FIndex.CreateElement(TXMLFileType.EntryTag);
            Parent.AppendChild(Element);
            Element.SetAttribute("type", aEntry.GetEntryType());
            Element.SetAttribute("description", aEntry.GetDescription());
            // The wrapper's parent is aParentEntry when that is a TXMLNode, otherwise the file
            // node.
            TXMLEntryType Node = new TXMLEntryType(Element, aParentEntry as TXMLNode ?? FFileNode, null);
            // The index attributes come first, then the data attribute, then the children's
            // elements nested inside this element.
            aEntry.WriteToIndex(Node, FSettings);
            WriteData(aEntry, Element);
            aEntry.WriteChildren(this, Node, FSettings);
            return Node;
        }

        /// <summary>The entry's chunks, one after the other, in a temporary file; each chunk's stream is freed once copied.</summary>
        void WriteData(IStorageWriteEntry aEntry, XmlElement Element)
        {
            TStream Chunk = aEntry.WriteFirst(FSettings);
            if (Chunk == null)
                return;
            Directory.CreateDirectory(FTempDir);
            // The number is the count of members already stored, so entries without data use none.
            // For example, the first two entries with data become "data/0" and "data/1".
            string Member = "data/" + FMembers.Count;
            string TempFile = Path.Combine(FTempDir, FMembers.Count.ToString());
            using (FileStream Target = File.Create(TempFile))
                while (Chunk != null)
                {
                    try
                    {
                        Stream Source = Chunk;
                        // Rewinding copies the whole chunk, even if its writer left the position
                        // at the end.
                        Source.Position = 0;
                        Source.CopyTo(Target);
                    }
                    finally
                    {
                        // The chunk is freed even when the copy throws.
                        Chunk.Free();
                    }
                    Chunk = aEntry.WriteNext(FSettings);
                }
            // A member is only recorded after all its chunks are copied.
            FMembers.Add(Member, TempFile);
            Element.SetAttribute(TStorageManager.DataAttribute, Member);
        }

        public void DoneWrite()
        {
            // The archive is built beside the target, under a unique name.
            string Written = FFileName + "." + Guid.NewGuid().ToString("N") + ".tmp";
            try
            {
                using (ZipFile Archive = new ZipFile())
                {
                    using (MemoryStream Index = new MemoryStream())
                    {
                        FIndex.Save(Index);
                        Archive.AddEntry(TStorageManager.IndexName, Index.ToArray());
                    }
                    foreach (KeyValuePair<string, string> Member in FMembers)
                    {
                        string TempFile = Member.Value;
                        // Each temporary file is opened only while the archive is saved and is
                        // disposed after its member is written.
                        Archive.AddEntry(Member.Key, (Name) => File.OpenRead(TempFile), (Name, S) => S.Dispose());
                    }
                    // The temporary files must still exist here, which is why Dispose has to come
                    // later.
                    Archive.Save(Written);
                }
                // If building or saving the archive throws, the target file keeps its old content.
                File.Copy(Written, FFileName, true);
            }
            finally
            {
                // The archive file is removed after success and after failure alike.
                if (File.Exists(Written))
                    File.Delete(Written);
            }
        }

        public void Dispose()
        {
            // This also deletes any data file whose copy failed before its member was recorded.
            if (Directory.Exists(FTempDir))
                Directory.Delete(FTempDir, true);
        }
    }
}
