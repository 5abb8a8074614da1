/*
 * Tests importing an SIE accounting file into an audit document and extracting the SIE file from a
 * closing-of-books export. Each test instance gets its own temporary directory and registers the
 * accounts worker-thread mock, and Dispose undoes both. Exports are built by writing minimal
 * storage entries through the storage manager, so the extraction test controls exactly which
 * entries the file holds.
 */
using System;
using System.IO;
using System.Text;
using AccountsManagerInterfaceUnit;
using AccountsManagerWorkerThreadUnit;
using AuditStorageUnit;
using Borland.Vcl;
using SieImportUnit;
using StorageManagerUnit;
using StorageTypes;
using StorageXmlIndexUnit;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>
    /// The SIE file's import into an audit document (009 TSieFileReader, as the application object's open and the annual
    /// accounts' transfer call it) and the SIE file taken out of a closing-of-books export.
    /// </summary>
    [Collection("AccountsWorkerThreadFeature")]
    public class SieFileReaderTests : IDisposable
    {
        /// <summary>
        /// A small SIE text with one financial year, accounts 1910 and 3010, an opening balance for
        /// 1910 and one voucher of two rows that sum to zero. It is written as UTF-8 for import and
        /// as code page 437 inside the export.
        /// </summary>
        const string Sie =
            "#FLAGGA 0\r\n#SIETYP 4\r\n#RAR 0 20240101 20241231\r\n" +
            "#KONTO 1910 \"Kassa\"\r\n#KONTO 3010 \"Försäljning\"\r\n" +
            "#IB 0 1910 100.00\r\n" +
            "#VER A 1 20240315 \"Kontant\"\r\n{\r\n#TRANS 1910 {} 125.00\r\n#TRANS 3010 {} -125.00\r\n}\r\n";

        /// <summary>
        /// Unique per test instance, so runs do not share files.
        /// </summary>
        readonly string Dir = Path.Combine(Path.GetTempPath(), "sieimport_" + Guid.NewGuid().ToString("N"));

        public SieFileReaderTests()
        {
            Directory.CreateDirectory(Dir);
            // The mock registration is global; the collection attribute keeps tests that share it
            // from running in parallel, and Dispose removes it.
            TAccountsManagerWorkerThreadFeatureMock.RegisterInUnity(true);
        }

        public void Dispose()
        {
            TAccountsManagerWorkerThreadFeatureMock.RegisterInUnity(false);
            // A directory that cannot be deleted is left behind rather than failing the test.
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }

        /// <summary>
        /// Storage entry that writes its Data as a single stream. WriteNext returning null ends the
        /// data, and the entry adds nothing to the index and has no children.
        /// </summary>
        class Entry : IStorageWriteEntry
        {
            public string Type;
            public byte[] Data;
            public string GetDescription() { return Type; }
            public string GetEntryType() { return Type; }
            public bool OkToWrite() { return true; }
            public TStream WriteFirst(TWriteSettings aSettings) { return new TStream(new MemoryStream(Data)); }
            public TStream WriteNext(TWriteSettings aSettings) { return null; }
            public void WriteToIndex(IXMLNode aNode, TWriteSettings aSettings) { }
            public void WriteChildren(IWriteManager aWriteManager, IXMLEntryType aParentEntry, TWriteSettings aSettings) { }
        }

        /// <summary>
        /// Writes the entries in order to a new uniquely named export file; DoneWrite finishes the
        /// file before the writer is disposed.
        /// </summary>
        string Export(params Entry[] Entries)
        {
            string FileName = Path.Combine(Dir, "bokslut" + Guid.NewGuid().ToString("N") + ".bks");
            using (IWriteManager Writer = TStorageManager.GetWriteManager(FileName, new TStorageMetaData(), null))
            {
                foreach (Entry E in Entries)
                    Writer.WriteEntry(E, null);
                Writer.DoneWrite();
            }
            return FileName;
        }

        [Fact]
        public void AnSieFileIsImportedIntoTheDocumentsAccountsDatabase()
        {
            string FileName = Path.Combine(Dir, "bokslut.se");
            // Written without a byte order mark, and the ö in Försäljning must survive the import.
            File.WriteAllText(FileName, Sie, new UTF8Encoding(false));
            TAuditStorageUnit Document = new TAuditStorageUnit();

            Assert.True(TSieFileReader.Import(Document, TSieImportType.sitDefault, FileName, false));

            IAccountsManager AM = Document.AccountsManager;
            Assert.Equal("Kassa", AM.GetAccount("1910").AccountName);
            Assert.Equal("Försäljning", AM.GetAccount("3010").AccountName);
            // The import marks the document as changed.
            Assert.True(Document.AnythingChanged);
        }

        [Fact]
        public void TheSieFileOfAClosingOfBooksExportIsTheEntryWhoseDataIsAnSieFile()
        {
            // The first entry holds three bytes that are not SIE text, and the second holds the
            // SIE text in code page 437.
            string FileName = Export(new Entry { Type = "accounts-manager-package", Data = new byte[] { 1, 2, 3 } }, new Entry { Type = "sie", Data = Encoding.GetEncoding(437).GetBytes(Sie) });
            string Extracted = FileName;

            // On success the ref name is replaced by a new file holding the SIE entry's bytes
            // unchanged, which the test deletes.
            Assert.True(TSieFileReader.ExtractSieFromClosingOfBooks(ref Extracted));
            try
            {
                Assert.NotEqual(FileName, Extracted);
                Assert.Equal(Encoding.GetEncoding(437).GetBytes(Sie), File.ReadAllBytes(Extracted));
            }
            finally
            {
                File.Delete(Extracted);
            }

            // an export without one: nothing to take out, the name is left as it was
            string NoSie = Export(new Entry { Type = "accounts-manager-package", Data = new byte[] { 1, 2, 3 } });
            string Name = NoSie;
            Assert.False(TSieFileReader.ExtractSieFromClosingOfBooks(ref Name));
            Assert.Equal(NoSie, Name);
        }
    }
}
