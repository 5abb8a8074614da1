/*
 * Reads a storage file, which is a zip archive. The constructor opens the file once for reading,
 * loads index.xml into an XML index plus metadata, and classifies the file. The status stays
 * asUnknown when the file is missing or is no storage file. It becomes asLocked when the file
 * cannot be opened, and otherwise asReadOnly, asWriteDenied or asOk. Entries are built from the
 * index by reflection, and ReadEntryData parses the archive again from the held stream. After
 * Close, ReadEntryData returns false; GetMetaData returns null when no index was read.
 */
using System;
using System.IO;
using Ionic.Zip;
using System.Xml;
using Borland.Vcl;
using StorageTypes;
using StorageXmlIndexUnit;

namespace StorageManagerUnit
{
    /// <summary>
    /// Reads one storage file. The file is opened for reading while the manager lives, letting others
    /// read and write it; its status says whether it could be opened for writing too.
    /// </summary>
    [Borland.Delphi.TUnitName("StorageManagerUnit")]
    internal class TStorageReadManager : IReadManager
    {
        readonly string FFileName;
        FileStream FStream;
        TArchiveStatus FStatus;
        TStorageMetaData FMetaData;
        TXMLFileType FIndex;

        public TStorageReadManager(string aFileName)
        {
            FFileName = aFileName;
            // asUnknown is left in place on the early returns for a missing file or an unreadable
            // index.
            FStatus = TArchiveStatus.asUnknown;
            if (!File.Exists(aFileName))
                return;
            try
            {
                // Sharing ReadWrite lets other programs keep the file open for writing while this
                // manager holds it.
                FStream = new FileStream(aFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            }
            catch (IOException)
            {
                FStatus = TArchiveStatus.asLocked;
                return;
            }
            catch (UnauthorizedAccessException)
            {
                FStatus = TArchiveStatus.asLocked;
                return;
            }
            if (!ReadIndex())
                return;
            // The read-only attribute is checked before the write probe, so a read-only file
            // reports asReadOnly rather than asWriteDenied.
            if ((File.GetAttributes(aFileName) & FileAttributes.ReadOnly) != 0)
                FStatus = TArchiveStatus.asReadOnly;
            else if (!CanWrite())
                FStatus = TArchiveStatus.asWriteDenied;
            else
                FStatus = TArchiveStatus.asOk;
        }

        /// <summary>
        /// Probes by opening the file for read and write and closing it at once. A sharing conflict
        /// or denied access gives false. The manager's own stream shares ReadWrite, so it does not
        /// make the probe fail.
        /// </summary>
        bool CanWrite()
        {
            try
            {
                new FileStream(FFileName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite).Dispose();
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>The archive's index and the metadata in it; false when the file is no storage file.</summary>
        bool ReadIndex()
        {
            XmlDocument Doc = new XmlDocument();
            try
            {
                // The archive leaves the file's stream open: the manager keeps it until Close.
                using (ZipFile Archive = ZipFile.Read(FStream))
                {
                    // A missing index.xml makes the file no storage file; FIndex and FMetaData
                    // stay null.
                    ZipEntry Entry = Archive[TStorageManager.IndexName];
                    if (Entry == null)
                        return false;
                    using (Stream S = Entry.OpenReader())
                        Doc.Load(S);
                }
            }
            catch (ZipException)
            {
                return false;
            }
            catch (XmlException)
            {
                return false;
            }
            // The root element must carry the index's tag name.
            if (Doc.DocumentElement == null || Doc.DocumentElement.Name != TXMLFileType.TagName)
                return false;
            FIndex = new TXMLFileType(Doc.DocumentElement, null, null);
            FMetaData = new TStorageMetaData();
            // Only named items under a metadata element are taken; a repeated name keeps the last
            // value read.
            foreach (XmlNode N in Doc.DocumentElement.ChildNodes)
                if (N.Name == TXMLFileType.MetaDataTag)
                    foreach (XmlNode Item in N.ChildNodes)
                        if (Item.Name == TXMLFileType.MetaDataItemTag && Item.Attributes["name"] != null)
                            FMetaData[Item.Attributes["name"].Value] = Item.InnerText;
            return true;
        }

        public TArchiveStatus GetArchiveStatus()
        {
            return FStatus;
        }

        public TStorageMetaData GetMetaData()
        {
            return FMetaData;
        }

        /// <summary>The entries of aEntryType at any depth of the index, in the order it lists them.</summary>
        public void CreateEntriesWithClass(string aEntryType, Type aEntryClass, TObjectList aEntries, out IXMLFileType aFileType)
        {
            // aFileType is the index even when no entry matches, and null when the file has no
            // index.
            aFileType = FIndex;
            if (FIndex == null)
                return;
            // The "//" path selects entry elements anywhere in the document, not only under the
            // index node.
            foreach (XmlNode N in ((XmlNode)FIndex.GetDOMNode()).SelectNodes("//" + TXMLFileType.EntryTag))
            {
                TXMLEntryType Node = new TXMLEntryType(N, FIndex, null);
                // The type must match exactly; Open passes "" and so gets the entries that have an
                // empty type.
                if (Node.EntryType != aEntryType)
                    continue;
                // Entry classes take the cloud assignment too, or only the index node and the metadata.
                System.Reflection.ConstructorInfo Create = aEntryClass.GetConstructor(new Type[] { typeof(IXMLEntryType), typeof(TStorageMetaData), typeof(int?) });
                // The three-argument constructor is used with null as its third value. Otherwise
                // the two-argument one is used, and Activator throws when the class has neither.
                if (Create != null)
                    aEntries.Add(Create.Invoke(new object[] { Node, FMetaData, null }));
                else
                    aEntries.Add(Activator.CreateInstance(aEntryClass, new object[] { Node, FMetaData }));
            }
        }

        public bool ReadEntry(TStorageReadEntry aEntry, object aInfo)
        {
            // The entry reads its own children and is handed this manager to call back for its
            // data.
            return aEntry.ReadChildren(this, aInfo);
        }

        /// <summary>Copies the archive member the entry's index node names ("data") into aStream.</summary>
        public bool ReadEntryData(TStorageReadEntry aEntry, TStream aStream)
        {
            // Returns false after Close, or when the entry has no index node or no data attribute.
            if (FStream == null || aEntry.IndexNode == null || !aEntry.IndexNode.HasAttribute(TStorageManager.DataAttribute))
                return false;
            string Member = TXMLNode.VarToStr(aEntry.IndexNode.GetAttribute(TStorageManager.DataAttribute));
            // Rewinds the shared stream so the archive is parsed from its start each time.
            FStream.Position = 0;
            using (ZipFile Archive = ZipFile.Read(FStream))
            {
                ZipEntry Entry = Archive[Member];
                if (Entry == null)
                    return false;
                // The member's uncompressed bytes are written into the caller's stream.
                Entry.Extract((Stream)aStream);
            }
            return true;
        }

        public void Close()
        {
            // Close can be called more than once; later calls do nothing.
            if (FStream != null)
            {
                FStream.Dispose();
                FStream = null;
            }
        }
    }
}
