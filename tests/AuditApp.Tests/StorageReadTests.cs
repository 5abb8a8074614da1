/*
 * Tests reading a storage archive in two ways: building typed entries of one type from its index,
 * and passing the file's metadata to a file storage through TFileStorageMetaDataUtils. Each test
 * writes an archive into a StorageFolder and opens a read manager on it. The metadata tests hook
 * OnPostRead, OnValidate and OnKeepOldValues on the storage options to record what the callbacks
 * receive and when they run.
 */
using System.IO;
using Borland.Vcl;
using FileStorageUnit;
using StorageManagerUnit;
using StorageTypes;
using StorageXmlIndexUnit;
using TaQueryManagerUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class StorageReadTests
    {
        [Fact]
        public void TaQueryEntriesOfAStorageFileAreMadeWithTheirIndexNodeAndTheFileMetadata()
        {
            using (StorageFolder F = new StorageFolder())
            {
                string File_ = F.Write("audit.zip", StorageFolder.Index(
                    "<entry type=\"accounts-manager-package\"/>" +
                    "<entry type=\"model-manager\"><entry type=\"taquery-manager\" id=\"q1\"/></entry>" +
                    "<entry type=\"taquery-manager\" id=\"q2\"/>",
                    "Description", "Alfa AB"));
                IReadManager Reader = TStorageManager.GetReadManager(File_);
                TObjectList Entries = new TObjectList();
                IXMLFileType Index;
                try
                {
                    // Collects the taquery-manager entries at any depth, including the one nested
                    // under model-manager, in index order and of the given class; entries of other
                    // types are left out.
                    Reader.CreateEntriesWithClass("taquery-manager", typeof(TTaQueryManagerStorageReadEntry), Entries, out Index);

                    Assert.Equal(2, Entries.Count);
                    TTaQueryManagerStorageReadEntry First = (TTaQueryManagerStorageReadEntry)Entries.get_Items(0);
                    Assert.Equal("q1", First.IndexNode.GetAttribute("id"));
                    Assert.Equal("q2", ((TStorageReadEntry)Entries.get_Items(1)).IndexNode.GetAttribute("id"));
                    // Each entry carries the file's metadata, here the Description written into
                    // the index.
                    Assert.Equal("Alfa AB", First.MetaData.Description);
                    Assert.Equal("file", Index.GetNodeName());
                    // ReadEntry succeeds for this entry even with a null target.
                    Assert.True(Reader.ReadEntry(First, null));
                }
                finally
                {
                    Reader.Close();
                }
            }
        }

        [Fact]
        public void MetadataReadIsGivenToTheStorageAfterItsOptionsSawTheOldValues()
        {
            using (StorageFolder F = new StorageFolder())
            {
                string File_ = F.Write("audit.zip", StorageFolder.Index("", "Description", "New AB", "Year", "2025"));
                object Owner = new object();
                // OnValidate later receives this owner object.
                TFileStorage Storage = new TFileStorage(Owner);
                Storage.MetaData.Description = "Old AB";
                string SeenInPostRead = null;
                object ValidatedOwner = null;
                // Records the description the storage holds at the moment OnPostRead fires.
                Storage.Options.OnPostRead = (R, Info, Ok) => SeenInPostRead = Storage.MetaData.Description;
                Storage.Options.OnValidate = (O, MD, Reading) => ValidatedOwner = O;
                TFileStorageMetaDataUtils Utils = new TFileStorageMetaDataUtils(Storage);
                IReadManager Reader = TStorageManager.GetReadManager(File_);

                // PostRead calls OnPostRead before it replaces the storage's metadata with the
                // file's, so the callback sees Old AB and New AB is there afterwards.
                Utils.PostRead(Reader, null, true);
                Reader.Close();

                Assert.Equal("Old AB", SeenInPostRead);
                Assert.Equal("New AB", Storage.MetaData.Description);
                // Keys other than Description are read through the indexer.
                Assert.Equal("2025", Storage.MetaData["Year"]);

                // GetFileMetaData validates what it read through the utilities it is handed.
                TStorageMetaData MD = new TStorageMetaData();
                // GetFileMetaData fills MD and validates it through the utilities it is given,
                // which pass the storage's owner to OnValidate.
                Assert.Equal(TArchiveStatus.asOk, TStorageManager.GetFileMetaData(File_, MD, Utils));
                Assert.Same(Owner, ValidatedOwner);
                Assert.Equal("New AB", MD.Description);
            }
        }

        [Fact]
        public void StandaloneOptionsGetNoOwnerAndAnUnreadableFileKeepsTheOldMetadata()
        {
            using (StorageFolder F = new StorageFolder())
            {
                TFileStorageOptions Options = new TFileStorageOptions();
                // The non-null start value shows that OnValidate really passes null, and not just
                // that the callback never ran.
                object ValidatedOwner = "unset";
                TStorageMetaData Kept = null;
                Options.OnValidate = (O, MD, Reading) => ValidatedOwner = O;
                Options.OnKeepOldValues = (Old, New) => Kept = Old;
                TFileStorageMetaDataUtils Utils = new TFileStorageMetaDataUtils(Options);
                TStorageMetaData Old = new TStorageMetaData();
                // Validate and KeepOldValues go straight to the callbacks; built from options
                // alone, the utilities pass a null owner.
                Utils.Validate(Old, true);
                Utils.KeepOldValues(Old, new TStorageMetaData());
                Assert.Null(ValidatedOwner);
                Assert.Same(Old, Kept);

                TFileStorage Storage = new TFileStorage(null);
                Storage.MetaData.Description = "Old AB";
                // A file with a .zip name that is not an archive.
                File.WriteAllText(Path.Combine(F.Dir, "broken.zip"), "no archive");
                IReadManager Reader = TStorageManager.GetReadManager(Path.Combine(F.Dir, "broken.zip"));
                // Reading fails here, so the storage keeps Old AB and the reader reports
                // asUnknown.
                new TFileStorageMetaDataUtils(Storage).PostRead(Reader, null, false);
                Reader.Close();
                Assert.Equal(TArchiveStatus.asUnknown, Reader.GetArchiveStatus());
                Assert.Equal("Old AB", Storage.MetaData.Description);
            }
        }
    }
}
