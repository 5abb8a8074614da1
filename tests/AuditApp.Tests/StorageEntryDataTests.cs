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
                byte[] Data = { 0, 1, 2, 250, 251, 252 };
                using (Ionic.Zip.ZipFile Zip = new Ionic.Zip.ZipFile())
                {
                    Zip.AddEntry("index.xml", StorageFolder.Index(
                        "<entry type=\"taquery-manager\" file=\"0001.dat\"/><entry type=\"taquery-manager\" file=\"0002.dat\"/>" +
                        "<entry type=\"taquery-manager\"/>"), Encoding.UTF8);
                    Zip.AddEntry("0001.dat", Data);
                    Zip.Save(FileName);
                }
                IReadManager Reader = TStorageManager.GetReadManager(FileName);
                TObjectList Entries = new TObjectList();
                IXMLFileType Index;
                try
                {
                    Reader.CreateEntriesWithClass("taquery-manager", typeof(TTaQueryManagerStorageReadEntry), Entries, out Index);
                    TStream Stream = Reader.ReadEntryData((TStorageReadEntry)Entries.get_Items(0));
                    byte[] Read = new byte[Stream.Size];
                    Stream.ReadBuffer(Read, Read.Length);
                    Assert.Equal(Data, Read);
                    // A member the archive lacks, and an entry that names none, hold no data.
                    Assert.Null(Reader.ReadEntryData((TStorageReadEntry)Entries.get_Items(1)));
                    Assert.Null(Reader.ReadEntryData((TStorageReadEntry)Entries.get_Items(2)));
                }
                finally
                {
                    Reader.Close();
                }
            }
        }
    }
}
