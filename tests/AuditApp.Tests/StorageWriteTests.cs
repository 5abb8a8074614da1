/*
 * Tests writing an archive with the storage write manager and reading it back. Entry acts as a
 * write entry: per the assertions, the writer skips an entry whose OkToWrite is false, joins the
 * chunks from WriteFirst and then WriteNext until null into one member, has the entry set its
 * index node, and writes its children under it. The first test also checks the file metadata and
 * that a temporary chunk file is removed. The second test checks that a writer disposed without
 * DoneWrite leaves the existing file unchanged.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Borland.Vcl;
using StorageFileStreamUnit;
using StorageManagerUnit;
using StorageTypes;
using StorageXmlIndexUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class StorageWriteTests
    {
        // An entry as a model manager writes itself: its data in chunks, an id in its index node, its children.
        class Entry : IStorageWriteEntry
        {
            public string Type = "package";
            public string Id = "";
            public bool Ok = true;
            public readonly Queue<TStream> Chunks = new Queue<TStream>();
            public readonly List<Entry> Children = new List<Entry>();

            public string GetDescription() { return "Description of " + Id; }
            public string GetEntryType() { return Type; }
            public bool OkToWrite() { return Ok; }
            /// <summary>
            /// WriteFirst and WriteNext share one queue, so chunks come out in the order they were
            /// queued and null marks the end.
            /// </summary>
            public TStream WriteFirst(TWriteSettings aSettings) { return WriteNext(aSettings); }
            public TStream WriteNext(TWriteSettings aSettings) { return Chunks.Count > 0 ? Chunks.Dequeue() : null; }
            /// <summary>
            /// The id becomes an attribute of the entry's index node, which the reader checks.
            /// </summary>
            public void WriteToIndex(IXMLNode aNode, TWriteSettings aSettings) { aNode.SetAttribute("id", Id); }

            public void WriteChildren(IWriteManager aWriteManager, IXMLEntryType aParentEntry, TWriteSettings aSettings)
            {
                // Each child is written under the parent's index entry, so it nests inside the
                // package node in the index.
                foreach (Entry Child in Children)
                    aWriteManager.WriteEntry(Child, aParentEntry);
            }
        }

        static TStream Bytes(string Text)
        {
            return new TStream(new MemoryStream(Encoding.UTF8.GetBytes(Text)));
        }

        static string Data(IReadManager Reader, TStorageReadEntry Entry)
        {
            MemoryStream M = new MemoryStream();
            // Returns null when ReadEntryData reports no data, so missing data can be asserted as
            // null.
            return Reader.ReadEntryData(Entry, new TStream(M)) ? Encoding.UTF8.GetString(M.ToArray()) : null;
        }

        [Fact]
        public void AnEntrysChunksAreWrittenAsOneMemberThatTheReaderCopiesBackWithItsChildrenAndTheMetadata()
        {
            using (StorageFolder F = new StorageFolder())
            {
                string FileName = Path.Combine(F.Dir, "audit.wka");
                string Temporary = Path.Combine(F.Dir, "copy.tmp");
                // The file's leading space makes the joined data read hello world.
                File.WriteAllText(Temporary, " world");
                Entry Package = new Entry { Id = "p1" };
                Package.Chunks.Enqueue(Bytes("hello"));
                Package.Chunks.Enqueue(new TStorageFileStream(Temporary, TFileStream.fmOpenRead, true));
                Entry Child = new Entry { Type = "document", Id = "d1" };
                Child.Chunks.Enqueue(Bytes("child"));
                Package.Children.Add(Child);
                // A child that refuses OkToWrite gets no index node, so only d1 and empty are read
                // back as documents.
                Package.Children.Add(new Entry { Type = "document", Id = "refused", Ok = false });
                // A child with no chunks still gets an index node, with no data to copy.
                Package.Children.Add(new Entry { Type = "document", Id = "empty" });
                TStorageMetaData MetaData = new TStorageMetaData();
                MetaData.Description = "Alfa AB";

                using (IWriteManager Writer = TStorageManager.GetWriteManager(FileName, MetaData, null))
                {
                    Writer.WriteEntry(Package, null);
                    // DoneWrite completes the file; the second test shows that without it the
                    // write is discarded.
                    Writer.DoneWrite();
                }

                // the temporary file handed as a chunk is deleted once written
                Assert.False(File.Exists(Temporary));
                IReadManager Reader = TStorageManager.GetReadManager(FileName);
                try
                {
                    Assert.Equal(TArchiveStatus.asOk, Reader.GetArchiveStatus());
                    Assert.Equal("Alfa AB", Reader.GetMetaData().Description);
                    TObjectList Packages = new TObjectList();
                    TObjectList Documents = new TObjectList();
                    IXMLFileType Index;
                    Reader.CreateEntriesWithClass("package", typeof(TStorageReadEntry), Packages, out Index);
                    Reader.CreateEntriesWithClass("document", typeof(TStorageReadEntry), Documents, out Index);
                    // The memory chunk and the file chunk are joined into a single member.
                    Assert.Equal("hello world", Data(Reader, (TStorageReadEntry)Packages.get_Items(0)));
                    Assert.Equal(2, Documents.Count);
                    TStorageReadEntry D1 = (TStorageReadEntry)Documents.get_Items(0);
                    Assert.Equal("d1", D1.IndexNode.GetAttribute("id"));
                    // The child's index node sits under the package's node.
                    Assert.Equal("package", D1.IndexNode.GetParentNode().GetAttribute("type"));
                    Assert.Equal("child", Data(Reader, D1));
                    // an entry without data has nothing to copy
                    Assert.Null(Data(Reader, (TStorageReadEntry)Documents.get_Items(1)));
                }
                finally
                {
                    Reader.Close();
                }
            }
        }

        [Fact]
        public void AWriterFreedBeforeItIsDoneLeavesTheFileAsItWas()
        {
            using (StorageFolder F = new StorageFolder())
            {
                // An existing archive whose metadata holds Old AB.
                string FileName = F.Write("audit.wka", StorageFolder.Index("", "Description", "Old AB"));
                TStorageMetaData MetaData = new TStorageMetaData();
                MetaData.Description = "New AB";
                using (IWriteManager Writer = TStorageManager.GetWriteManager(FileName, MetaData, null))
                {
                    Entry Package = new Entry { Id = "p1" };
                    Package.Chunks.Enqueue(Bytes("x"));
                    // The writer is disposed without DoneWrite.
                    Writer.WriteEntry(Package, null);
                }
                TStorageMetaData Read = new TStorageMetaData();
                // The file still opens with its old metadata, so the unfinished write never
                // replaced it.
                Assert.Equal(TArchiveStatus.asOk, TStorageManager.GetFileMetaData(FileName, Read, null));
                Assert.Equal("Old AB", Read.Description);
            }
        }
    }
}
