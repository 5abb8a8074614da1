/*
 * Tests for printing field notes: the report for a single note, the compact report for a list, and
 * the print options dialog. TNote and TNoteList are in-memory note and list types, which
 * FieldNotesModelManagerTests also uses. The printed rows are read back through BodyRows and
 * compared text by text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlreVia;
using Borland.Vcl;
using DelphiUnityUnit;
using FieldNotePrintUnit;
using FieldNoteUnit;
using FieldNotesPrintOptionsDlgUnit;
using ReportGeneratorManagerUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class FieldNotePrintTests
    {
        /// <summary>
        /// A field note filled from its constructor arguments, with each item added in the order
        /// given.
        /// </summary>
        internal class TNote : TFieldNote
        {
            public TNote(string Geo, string Title, string Comment, params TFieldNoteItem[] Items)
            {
                GeographicTitle = Geo;
                this.Title = Title;
                this.Comment = Comment;
                foreach (TFieldNoteItem Item in Items)
                    AddItem(Item);
            }

            /// <summary>
            /// Clone makes an empty TNote and copies this note into it through Assign.
            /// </summary>
            public override IFieldNote Clone()
            {
                TNote Result = new TNote("", "", "");
                Result.Assign(this);
                return Result;
            }
        }

        /// <summary>
        /// A note list whose Save does nothing and which gives no show options.
        /// </summary>
        internal class TNoteList : FieldNoteListUnit.TFieldNoteList
        {
            public override void Save() { }

            public override FieldNoteShowOptionsUnit.TFieldNoteShowOptions CreateShowOptions(IFieldNote FieldNote, TPrintFieldNote PrintFieldNote, FieldNotesTypes.TPrintFieldNoteHeader OnPrintFieldNoteHeader)
            {
                return null;
            }
        }

        static TReportGeneratorManager GetManager()
        {
            // The report generator manager is registered as a singleton before GetInstance fetches
            // it.
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(IReportGeneratorManager), new TReportGeneratorManagerSingelton());
            return TReportGeneratorManager.GetInstance(null);
        }

        // The texts of each body row, left to right, joined by '|'.
        static List<string> BodyRows(TCyveviaReport Report)
        {
            List<string> Rows = new List<string>();
            foreach (TPage Page in Report.PageColl)
                foreach (TRowObj Row in Page.Body)
                    Rows.Add(string.Join("|", Row.ColumnColl.Cast<TPrnTextObj>().Select(T => T.Text)));
            return Rows;
        }

        const string S = "FieldNotesStrings:"; // the strings' texts are not in the tree: each reads as its key

        [Fact]
        public void FieldNoteReportPrintsTitleCalculationWithTotalAndComment()
        {
            TReportGeneratorManager Manager = GetManager();
            // The decimal separator comes from the current settings so the expected amounts match
            // it; thousands are grouped with a space.
            string Sep = Borland.Vcl.Units.SysUtils.DecimalSeparator.ToString();
            TNote Note = new TNote("Balance sheet", "Cash", "See the count",
                new TFieldNoteItem("Till", 1234.5), new TFieldNoteItem("", 0), new TFieldNoteItem("Bank", -34.5), new TFieldNoteItem("Fee", 0));
            List<string> Headers = new List<string>();
            // The header callback records the report name and page number for each page.
            TFieldNotesPrint Report = new TFieldNotesPrint(new PelviZo.TMEPStorageUnit(), new DataProviderUnit.TDataProvider(), Note,
                (Sender, Page) => Headers.Add(((TCyveviaReport)Sender).GetReportName() + "/" + Page));
            Manager.Print(Report);
            // The report name is the geographic title and the title separated by two spaces, and
            // the note fits on page 1.
            Assert.Equal(new[] { "Balance sheet  Cash/1" }, Headers.ToArray());
            // The items sum to 1234.5 - 34.5 + 0 = 1200, the total printed after them.
            Assert.Single(Borland.Vcl.Units.Printers.Printer().Pages);
            // The blank line with no amount is left out; a line with text and no amount prints.
            Assert.Equal(new[] {
                "Cash",
                S + "PrntHeaderCalculationsStr",
                S + "PrntHeaderTextStr|" + S + "PrntHeaderAmountStr",
                "Till|1 234" + Sep + "50",
                "Bank|-34" + Sep + "50",
                "Fee|0" + Sep + "00",
                S + "PrntFooterSumStr|1 200" + Sep + "00",
                S + "PrntAnnotationsStr",
                "See the count" }, BodyRows(Report).ToArray());
        }

        [Fact]
        public void EmptyPartsAreLeftOutAndAnOverflowingTotalStopsTheReport()
        {
            TReportGeneratorManager Manager = GetManager();
            TFieldNotesPrint Bare = new TFieldNotesPrint(new PelviZo.TMEPStorageUnit(), new DataProviderUnit.TDataProvider(), new TNote("P", "Only a title", ""), null);
            // Preview also builds the pages that BodyRows reads; with no items and no comment,
            // only the title row remains.
            Manager.Preview(Bare);
            Assert.Equal(new[] { "Only a title" }, BodyRows(Bare).ToArray());
            TFieldNotesPrint Huge = new TFieldNotesPrint(new PelviZo.TMEPStorageUnit(), new DataProviderUnit.TDataProvider(),
                new TNote("P", "Huge", "", new TFieldNoteItem("a", double.MaxValue), new TFieldNoteItem("b", double.MaxValue)), null);
            // Two double.MaxValue amounts overflow when summed, and the print throws
            // OverflowException.
            Assert.Throws<OverflowException>(() => Manager.Print(Huge));
            // After the failed print, the printer is not left printing.
            Assert.False(Borland.Vcl.Units.Printers.Printer().Printing);
        }

        [Fact]
        public void CompactReportHeadsEachPlaceOnceForNotesInARow()
        {
            TReportGeneratorManager Manager = GetManager();
            TNoteList List = new TNoteList();
            List.Add(new TNote("Page 1", "A", ""));
            List.Add(new TNote("Page 1", "B", ""));
            List.Add(new TNote("Page 2", "C", ""));
            List.Add(new TNote("Page 1", "D", ""));
            TFieldNotesPrintCompact Report = new TFieldNotesPrintCompact(new PelviZo.TMEPStorageUnit(), new DataProviderUnit.TDataProvider(), List, null);
            Manager.Preview(Report);
            // Empty rows are dropped before comparing.
            List<string> Rows = BodyRows(Report).Where(R => R.Length > 0).ToList();
            // A place heading is printed whenever the geographic title differs from the previous
            // note's, so Page 1 heads A and B, Page 2 heads C, and Page 1 comes again before D.
            Assert.Equal(new[] { S + "PrntAllFieldNotesStr", "Page 1", "A", "B", "Page 2", "C", "Page 1", "D" }, Rows.ToArray());
        }

        [Fact]
        public void PrintOptionsDialogChangesTheSettingOnlyWhenConfirmed()
        {
            TFieldNoteMainPrintSettings Settings = new TFieldNoteMainPrintSettings();
            bool Confirm = true;
            // The handler is assigned rather than added and is cleared in finally. It picks the
            // compact option, checks that the one-per-page option turned off, and closes with OK
            // or Cancel according to Confirm.
            Borland.Vcl.Units.Forms.Screen.OnActiveFormChange = Sender =>
            {
                TFieldnotesPrintOptionsForm F = Borland.Vcl.Units.Forms.Screen.ActiveForm as TFieldnotesPrintOptionsForm;
                if (F == null)
                    return;
                F.CompactRadioButton.Checked = true;
                Assert.False(F.OnePerPageRadioButton.Checked);
                (Confirm ? F.OKButton : F.CancelButton).Click();
            };
            try
            {
                Confirm = false;
                // With Cancel, ShowDlg returns false and CompactPrintOut stays false.
                Assert.False(TFieldnotesPrintOptionsForm.ShowDlg(Settings));
                Assert.False(Settings.CompactPrintOut);
                Confirm = true;
                Assert.True(TFieldnotesPrintOptionsForm.ShowDlg(Settings));
                Assert.True(Settings.CompactPrintOut);
            }
            finally
            {
                Borland.Vcl.Units.Forms.Screen.OnActiveFormChange = null;
            }
        }
    }
}
