/*
 * Checks that ReadEntryData copies an entry's bytes from the archive member named by the data
 * attribute of the entry's index node. The zip's index names three taquery-manager entries: one
 * names an existing member, one names a member the zip lacks, and one names no member. The read
 * manager builds the entries from the index and is closed in finally.
 */
using System.IO;
using System.Text;
using Borland.Vcl;
using StorageManagerUnit;
using StorageTypes;
using StorageXmlIndexUnit;
using TaQueryManagerUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class StorageEntryDataTests
    {
        [Fact]
        public void AnEntrysDataIsReadBackFromTheArchiveMemberItsIndexNodeNames()
        {
            using (StorageFolder F = new StorageFolder())
            {
                string FileName = Path.Combine(F.Dir, "audit.zip");
                // Byte values above 127 show that the data is copied as raw bytes rather than as
                // text.
                byte[] Data = { 0, 1, 2, 250, 251, 252 };
                using (Ionic.Zip.ZipFile Zip = new Ionic.Zip.ZipFile())
                {
                    Zip.AddEntry("index.xml", StorageFolder.Index(
                        "<entry type=\"taquery-manager\" data=\"0001.dat\"/><entry type=\"taquery-manager\" data=\"0002.dat\"/>" +
                        "<entry type=\"taquery-manager\"/>"), Encoding.UTF8);
                    Zip.AddEntry("0001.dat", Data);
                    Zip.Save(FileName);
                }
                IReadManager Reader = TStorageManager.GetReadManager(FileName);
                TObjectList Entries = new TObjectList();
                IXMLFileType Index;
                try
                {
                    // Entries are created in index order, which the item indexes below rely on.
                    Reader.CreateEntriesWithClass("taquery-manager", typeof(TTaQueryManagerStorageReadEntry), Entries, out Index);
                    TMemoryStream Stream = new TMemoryStream();
                    Assert.True(Reader.ReadEntryData((TStorageReadEntry)Entries.get_Items(0), Stream));
                    Assert.Equal(Data, Stream.Memory);
                    // A member the archive lacks, and an entry that names none, hold no data.
                    Assert.False(Reader.ReadEntryData((TStorageReadEntry)Entries.get_Items(1), new TMemoryStream()));
                    Assert.False(Reader.ReadEntryData((TStorageReadEntry)Entries.get_Items(2), new TMemoryStream()));
                }
                finally
                {
                    // Closed even when an assertion fails.
                    Reader.Close();
                }
            }
        }
    }
}
