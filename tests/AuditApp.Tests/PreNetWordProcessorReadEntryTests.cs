/*
 * Checks the reader for the older word-processor manager entry of a stored file. The constructor
 * registers that reader class and Dispose unregisters it, so each test runs with it in place and
 * leaves nothing behind. Read writes a zipped index into a temporary folder and asks the storage
 * manager for entries of the WordProcessorModelManager type. It then reads the first of those into
 * a unit that may already hold a template manager. A WP_Document2 child is expected to clear the
 * templates' sum-field setting and notify the template view once, while a file with only
 * WP_Document leaves the setting on.
 */
using System.Collections.Generic;
using Borland.Vcl;
using DataModelTypes;
using DocumentGeneratorModelManagerUnit;
using PelviZo;
using PreNetWordProcessorModelReadEntryUnit;
using StorageManagerUnit;
using StorageTypes;
using StorageXmlIndexUnit;
using WordProcessorModelManagerUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class PreNetWordProcessorReadEntryTests : System.IDisposable
    {
        /// <summary>
        /// Records the command of each notification, so the test can count how often the template's
        /// view was told something.
        /// </summary>
        class TTestView : IMEPModelNotification
        {
            public readonly List<int> Commands = new List<int>();
            public void ModelNotification(object Sender, int Command, object Value) { Commands.Add(Command); }
        }

        public PreNetWordProcessorReadEntryTests()
        {
            TWordProcessorModelManagerReadEntry_PreNet.Register();
        }

        public void Dispose()
        {
            TWordProcessorModelManagerReadEntry_PreNet.Unregister();
        }

        /// <summary>
        /// Reads the word-processor manager entry of a storage file into a storage unit that already holds its templates
        /// (their sum-field setting on, one template shown in a view).
        /// </summary>
        static void Read(string aEntries, TMEPStorageUnit aUnit, out TStorageReadEntry aManagerEntry)
        {
            // The using block encloses the try/finally, so the reader is closed before the
            // temporary folder is disposed.
            using (StorageFolder F = new StorageFolder())
            {
                string File_ = F.Write("audit.zip", StorageFolder.Index(aEntries));
                IReadManager Reader = TStorageManager.GetReadManager(File_);
                try
                {
                    TObjectList Entries = new TObjectList();
                    IXMLFileType Index;
                    Reader.CreateEntriesWithClass("WordProcessorModelManager", typeof(TWordProcessorModelManagerReadEntry_PreNet), Entries, out Index);
                    // Takes the first created entry as the manager entry; the test data has a
                    // single top-level entry.
                    aManagerEntry = (TStorageReadEntry)Entries.get_Items(0);
                    Assert.True(Reader.ReadEntry(aManagerEntry, aUnit));
                }
                finally
                {
                    // Closed in finally, so a failing ReadEntry assertion does not leave the file
                    // open while the folder is removed.
                    Reader.Close();
                }
            }
        }

        [Fact]
        public void AnOldWordProcessorFileSetsTheTemplatesSumFieldSettingAndRefreshesTheirViews()
        {
            TMEPStorageUnit unit = new TMEPStorageUnit();
            TDocumentGeneratorModelManager templates = (TDocumentGeneratorModelManager)unit.InsertModelManager(typeof(TDocumentGeneratorModelManager));
            templates.Settings.UseSumFieldAddress = true;
            TTestView view = new TTestView();
            templates.InsertModel(1).AddView(view);
            TStorageReadEntry managerEntry;

            Read("<entry type=\"WordProcessorModelManager\"><entry type=\"WP_Document\"/><entry type=\"WP_Document2\"/></entry>", unit, out managerEntry);

            Assert.NotNull(unit.FindModelManager(typeof(TWordProcessorModelManager)));
            // Of the two children only WP_Document2 is given a child read entry; WP_Document is
            // not counted.
            Assert.Equal(1, managerEntry.ChildCount);
            Assert.IsType<TWordProcessorModelReadEntry_PreNet>(managerEntry.get_ChildEntries(0));
            Assert.False(templates.Settings.UseSumFieldAddress);
            // One template has a view, so one notification is expected.
            Assert.Single(view.Commands);
        }

        [Fact]
        public void AFileWithoutOldDocumentsLeavesTheTemplatesAlone()
        {
            TMEPStorageUnit unit = new TMEPStorageUnit();
            TDocumentGeneratorModelManager templates = (TDocumentGeneratorModelManager)unit.InsertModelManager(typeof(TDocumentGeneratorModelManager));
            templates.Settings.UseSumFieldAddress = true;
            TStorageReadEntry managerEntry;

            Read("<entry type=\"WordProcessorModelManager\"><entry type=\"WP_Document\"/></entry>", unit, out managerEntry);

            Assert.Equal(0, managerEntry.ChildCount);
            Assert.True(templates.Settings.UseSumFieldAddress);
            // Without a template manager in the unit an old file reads all the same.
            Read("<entry type=\"WordProcessorModelManager\"><entry type=\"WP_Document2\"/></entry>", new TMEPStorageUnit(), out managerEntry);
        }
    }
}
