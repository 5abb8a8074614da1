/*
 * Tests for building the field notes print tree from a storage unit and printing it. The first
 * test adds two notes from the caller's list and checks the captions. It then clears that list,
 * prints, and records each report's name through the settings' header callback. The second test
 * checks an empty tree and that the model manager is inserted only once.
 */
using System.Collections.Generic;
using Borland.Vcl.Units;
using DelphiUnityUnit;
using FieldNoteUnit;
using FieldNotesModelManagerUnit;
using PrintTreeUnit;
using ReportGeneratorManagerUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class FieldNotesModelManagerTests
    {
        const string S = "FieldNotesStrings:"; // the strings' texts are not in the tree: each reads as its key

        [Fact]
        public void AllFieldNotesArePrintedOneByOneFromTheStorageUnitsModelManager()
        {
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(IReportGeneratorManager), new TReportGeneratorManagerSingelton());
            TReportGeneratorManager Manager = TReportGeneratorManager.GetInstance(null);
            PelviZo.TMEPStorageUnit StorageUnit = new PelviZo.TMEPStorageUnit();
            // The inserted manager's settings carry the header callback that the printed reports
            // call.
            TFieldNotesModelManager NotesManager = (TFieldNotesModelManager)StorageUnit.InsertModelManager(TFieldNotesModelManager.TFieldNotesModelManagerClass.Instance);
            List<string> Headers = new List<string>();
            NotesManager.Settings.OnPrintFieldNoteHeader = (Sender, Page) => Headers.Add(((AlreVia.TCyveviaReport)Sender).GetReportName());
            FieldNotePrintTests.TNoteList Extra = new FieldNotePrintTests.TNoteList();
            Extra.Add(new FieldNotePrintTests.TNote("Balance sheet", "Cash", "", new TFieldNoteItem("Till", 10)));
            Extra.Add(new FieldNotePrintTests.TNote("Income", "Sales", "", new TFieldNoteItem("Till", 10)));

            TPrintNode Root = FieldNotesPrintNodeUnit.Units.FieldNotesPrintNodeUnit.GetFieldNotesPrintTreeNode(StorageUnit, Extra);

            Assert.Equal(S + "PrntAllFieldNotesStr", Root.Caption);
            Assert.Equal(2, Root.Count);
            // Child captions join the geographic title and the title with " : ".
            Assert.Equal("Balance sheet : Cash", ((TPrintNode)Root.get_Items(0)).Caption);
            Assert.Equal("Income : Sales", ((TPrintNode)Root.get_Items(1)).Caption);
            // The caller's list stays the caller's: the tree holds copies of its notes.
            Assert.Equal(2, Extra.Count);
            Extra.Clear();
            // Printing after the caller's list was cleared still prints both notes, one after the
            // other, on a single printer page.
            Root.Print(Manager, false);
            Assert.Equal(new[] { "Balance sheet  Cash", "Income  Sales" }, Headers.ToArray());
            Assert.Single(Printers.Printer().Pages);
        }

        [Fact]
        public void WithoutNotesTheTreeHasOnlyItsHeadline()
        {
            PelviZo.TMEPStorageUnit StorageUnit = new PelviZo.TMEPStorageUnit();
            TPrintNode Root = FieldNotesPrintNodeUnit.Units.FieldNotesPrintNodeUnit.GetFieldNotesPrintTreeNode(StorageUnit);
            Assert.Equal(0, Root.Count);
            // Inserting by type and by class instance returns the same manager, so a second insert
            // reuses the first.
            Assert.Same(StorageUnit.InsertModelManager(typeof(TFieldNotesModelManager)),
                StorageUnit.InsertModelManager(TFieldNotesModelManager.TFieldNotesModelManagerClass.Instance));
        }
    }
}
