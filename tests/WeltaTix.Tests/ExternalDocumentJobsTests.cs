/*
 * Exercises attached external files on a new audit storage unit whose navigation tree holds two
 * forms. The tests cover copying a file into the archive and reading it back from a saved storage
 * file, listing a reference and a URL in the info panel, deleting archived and referenced files,
 * and refusing a missing file or a locked document. The Navigation class stands in for the
 * navigation panel and raises PropertyChanged on every ActiveItem change, which InfoViewModel
 * follows. The constructor registers it as the global navigation view, and Dispose clears it and
 * deletes the temporary folder.
 */
using System;
using System.IO;
using System.Linq;
using AttachedFileExtenderUnit;
using AuditStorageUnit;
using Borland.Vcl;
using ExternalDocumentUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using MvUtilsUnit;
using NavigationViewInterface;
using StorageManagerUnit;
using StorageTypes;
using StorageXmlIndexUnit;
using WeltaTix.ViewModel;
using Xunit;

namespace WeltaTix.Tests
{
    // The external-file commands are WPF commands (they do not load under Mono): each step below is the call its
    // command makes on the open document, the item active in the navigation panel.
    public class ExternalDocumentJobsTests : IDisposable
    {
        // the navigation panel as its view model tells of the item made active
        class Navigation : INavigationView, System.ComponentModel.INotifyPropertyChanged
        {
            TMd FActiveItem;
            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
            public TMd ActiveItem
            {
                get { return FActiveItem; }
                set
                {
                    // The event is raised on every set, including the same item again or null. The
                    // info panel test relies on the null case.
                    FActiveItem = value;
                    PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs("ActiveItem"));
                }
            }
            public void SetDefaultPage() { }
            /// <summary>
            /// Activate goes through the ActiveItem setter, so the change is announced in the same
            /// way.
            /// </summary>
            public void Activate(TItemMd Item) { ActiveItem = Item; }
        }

        readonly string Dir = Path.Combine(Path.GetTempPath(), "extdoc" + Guid.NewGuid().ToString("N"));
        readonly Navigation Nav = new Navigation();

        public ExternalDocumentJobsTests()
        {
            Directory.CreateDirectory(Dir);
            TNavigationViewServices.NavigationView = Nav;
        }

        public void Dispose()
        {
            TNavigationViewServices.NavigationView = null;
            Directory.Delete(Dir, true);
        }

        /// <summary>
        /// Both forms are top-level items of the unit's tree. Their ids form-1 and form-2 are how
        /// items are found again after reading.
        /// </summary>
        static TAuditStorageUnit OpenDocument(out TItemMd Form, out TItemMd OtherForm)
        {
            TAuditStorageUnit Unit = new TAuditStorageUnit();
            Form = (TItemMd)Unit.GetTreeModel(true).AddModel(new TItemMd("form-1", "Form 1", TItemType.itemStandard, TVisible.vsAlways), false);
            OtherForm = (TItemMd)Unit.GetTreeModel(true).AddModel(new TItemMd("form-2", "Form 2", TItemType.itemStandard, TVisible.vsAlways), false);
            return Unit;
        }

        string NewFile(string Name, byte[] Bytes)
        {
            string FileName = Path.Combine(Dir, Name);
            File.WriteAllBytes(FileName, Bytes);
            return FileName;
        }

        [Fact]
        public void AFileCopiedIntoTheArchiveIsWrittenToTheStorageFileWithItsYearAndReadBackAndSavedOutsideAsItWas()
        {
            // Each byte is i*7 wrapped into 0..255 over 3000 bytes, so a truncated or reordered
            // copy fails the comparison. For example, byte 40 is 280 mod 256 = 24.
            byte[] Bytes = Enumerable.Range(0, 3000).Select(i => (byte)(i * 7)).ToArray();
            TAuditStorageUnit Unit = OpenDocument(out TItemMd Form, out _);
            Nav.ActiveItem = Form;

            // CopyExtFileIntoArchiveCommand with "copy" chosen, then ChangeFYearExtFileCommand (year 2)
            TAttachedFile Attached = TMvUtil.GetOrCreateAttachedFilesExtender(Nav.ActiveItem).AddFile(NewFile("avtal.pdf", Bytes), "Avtal", true);
            Attached.Year = 2;
            Assert.True(Attached.IsExternalFile());
            Assert.True(Unit.StorageUnit.GetAnythingChanged());

            // SaveExtFileInArchiveToPlaceOutsideArchiveCommand: the copy is taken from the document's file
            string Outside = Path.Combine(Dir, "outside.pdf");
            // The archived copy is held in the external document's TempFile, and that file is what
            // gets copied outside.
            File.Copy(Attached.GetExternalDocument().TempFile, Outside, true);
            Assert.Equal(Bytes, File.ReadAllBytes(Outside));

            // the document saved: its models and its external documents' entry
            string StorageFile = Path.Combine(Dir, "audit.wka");
            string Models = Path.Combine(Dir, "models.xml");
            // Models and external documents are saved apart: the models go to XML under the key
            // "1", and the manager goes in as an entry of the storage file.
            Unit.ModelManager.SaveToFile("1", Models);
            using (IWriteManager Writer = TStorageManager.GetWriteManager(StorageFile, new TStorageMetaData(), null))
            {
                Writer.WriteEntry(Unit.ExternalDocumentManager, null);
                Writer.DoneWrite();
            }
            string TempFile = Attached.GetExternalDocument().TempFile;
            // Destroy deletes the temporary file, so the bytes read back later can only come from
            // the storage file.
            Unit.ExternalDocumentManager.Destroy();
            Assert.False(File.Exists(TempFile));

            // ... and opened again
            TAuditStorageUnit Read = new TAuditStorageUnit();
            // The models are loaded first, so the tree holds form-1 when the entry is read and the
            // file is attached to it.
            using (FileStream S = File.OpenRead(Models))
                Read.ModelManager.LoadFromStream("1", new TStream(S));
            IReadManager Reader = TStorageManager.GetReadManager(StorageFile);
            try
            {
                TObjectList Entries = new TObjectList();
                // CreateEntriesWithClass fills Entries with readers of the given class for the
                // manager's entry type. Only the first entry is read.
                Reader.CreateEntriesWithClass(TExternalDocumentManager.EntryType, typeof(TExternalDocumentManagerStorageReadEntry), Entries, out IXMLFileType Index);
                Assert.True(Reader.ReadEntry((TStorageReadEntry)Entries.get_Items(0), Read.StorageUnit));
            }
            finally
            {
                Reader.Close();
            }
            TAttachedFilesExtender ReadFiles = TMvUtil.GetAttachedFilesExtender(Read.GetTreeModel(false).FindModel("form-1"));
            TAttachedFile ReadFile = ReadFiles.get_Items(0);
            Assert.Equal("Avtal", ReadFile.Description);
            Assert.Equal(2, ReadFile.Year);
            Assert.Equal("avtal.pdf", ReadFile.GetExternalDocument().FileName);
            Assert.Equal(Bytes, File.ReadAllBytes(ReadFile.GetExternalDocument().TempFile));
            // Destroy removes the temporary file made while reading, before Dispose deletes the
            // folder.
            Read.ExternalDocumentManager.Destroy();
        }

        [Fact]
        public void AReferenceAndAUrlAreListedInTheInfoPanelByTheirDescriptionsAndTheListFollowsTheForm()
        {
            OpenDocument(out TItemMd Form, out _);
            // as the main view makes them: the navigation panel is registered, then the info panel
            InfoViewModel Info = new InfoViewModel();
            Nav.ActiveItem = Form;
            Assert.True(Info.HasAccess);
            Assert.Empty(Info.AttachedFiles);

            // AddRefOfExtFileIntoArchiveCommand, then UrlIntoArchiveCommand
            TMvUtil.GetOrCreateAttachedFilesExtender(Nav.ActiveItem).AddReference("/archive/letter.pdf", "Letter");
            // The URL is listed first because items sort by description, and "Homepage" comes
            // before "Letter".
            TMvUtil.GetOrCreateAttachedFilesExtender((TMd)Nav.ActiveItem).AddUrl("Homepage", "http://127.0.0.1/");

            Assert.Equal(new[] { "Homepage", "Letter" }, Info.AttachedFiles.Select(F => F.Description).ToArray());
            Assert.True(Info.AttachedFiles[0]._AttachedFile.IsLink);
            Assert.Equal("http://127.0.0.1/", Info.AttachedFiles[0]._AttachedFile.FilePath);
            Assert.True(Info.AttachedFiles[1]._AttachedFile.IsExternalFileReference());
            Assert.False(Info.AttachedFiles[1]._AttachedFile.IsExternalFile());

            // Clearing the active item takes away access and empties the list.
            Nav.ActiveItem = null;
            Assert.False(Info.HasAccess);
            Assert.Empty(Info.AttachedFiles);
        }

        [Fact]
        public void DeletingAnArchivedFileTakesItOutOfTheArchiveAndDeletingAReferencedFileRemovesEveryReferenceToIt()
        {
            TAuditStorageUnit Unit = OpenDocument(out TItemMd Form, out TItemMd OtherForm);
            Nav.ActiveItem = Form;
            TAttachedFilesExtender Files = TMvUtil.GetOrCreateAttachedFilesExtender(Form);
            TAttachedFile Archived = Files.AddFile(NewFile("a.txt", new byte[] { 1 }), "A", true);
            string TempFile = Archived.GetExternalDocument().TempFile;
            string Referenced = NewFile("letter.pdf", new byte[] { 2 });
            Files.AddReference(Referenced, "Letter");
            TMvUtil.GetOrCreateAttachedFilesExtender(OtherForm).AddReference(Referenced, "Letter again");

            // DeleteExtFileCommand, an archived file
            Files.Delete(Files.IndexOf(Archived));
            Assert.Equal(0, Unit.ExternalDocumentManager.Count);
            Assert.False(File.Exists(TempFile));

            // DeleteExtFileCommand, a reference answered "yes": the file goes through the audit document list (the
            // settings file in the test's folder, not the user's)
            string OldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            // AttachmentPath points at the same folder where letter.pdf was written. The previous
            // XDG_CONFIG_HOME is restored even if the delete throws.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Dir);
            CYVEVIASettingsUnit.TMEPSettings.GetInstance().WriteString("Options", "AttachmentPath", Dir, false);
            try
            {
                Files.Delete(0);
                // DeleteFile is given only the file's name. It is expected to delete the file and
                // every reference to it across the tree, including the reference on the other
                // form.
                Dialogs.AuditDocumentListDlg.AuditDocumentListDlg.DeleteFile(Unit, Unit.GetTreeModel(true), "letter.pdf");
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", OldConfig);
            }
            Assert.False(File.Exists(Referenced));
            Assert.Equal(0, TMvUtil.GetAttachedFilesExtender(OtherForm).Count);
        }

        [Fact]
        public void AFileThatIsNotThereIsNotCopiedIntoTheArchiveAndALockedDocumentGivesTheCommandsNoAccess()
        {
            TAuditStorageUnit Unit = OpenDocument(out TItemMd Form, out _);
            TAttachedFilesExtender Files = TMvUtil.GetOrCreateAttachedFilesExtender(Form);
            // AddFile throws for a missing file and leaves both the list and the archive empty.
            Assert.Throws<FileNotFoundException>(() => Files.AddFile(Path.Combine(Dir, "missing.pdf"), "Missing", true));
            Assert.Equal(0, Files.Count);
            Assert.Equal(0, Unit.ExternalDocumentManager.Count);

            // the commands' CanExecute is the info panel's HasAccess
            InfoViewModel Info = new InfoViewModel();
            // With the document locked, making the form active still leaves HasAccess false.
            Unit.UserHasLockedFile = true;
            Nav.ActiveItem = Form;
            Assert.False(Info.HasAccess);
        }
    }
}
