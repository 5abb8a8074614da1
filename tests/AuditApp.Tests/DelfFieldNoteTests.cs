/*
 * Tests the notes on a Delf form page: the constructor loads a form whose page has a FieldNotes
 * text attribute, a number field F7 and a text field F8, creates instance 0, and hooks
 * OnUpdateField to record redrawn fields. Notes are written by playing the user in the modal note
 * dialog through WithDialog, then read back by filling a new list from the page. One test checks a
 * full note and its sum in the number field; the other checks that a cancelled new note is dropped
 * and a text field keeps its value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Borland.Vcl;
using Cyvevia.Engines.Delf.Api;
using Cyvevia.Engines.Delf.Base;
using DelfAddressUnit;
using DelfAttributesUnit;
using DelfFieldNoteUnit;
using DelfFormsUnit;
using FieldNotesDlgUnit;
using Xunit;
using DelfType = Cyvevia.Engines.Delf.Base.Type;

namespace AuditApp.Tests
{
    /// <summary>The notes of a Delf form page (kept in the page's FieldNotes attribute), written in the field note dialog.</summary>
    public class DelfFieldNoteTests : IDisposable
    {
        const string Pkg = "NotePkg";
        const int Root = 1;
        /// <summary>
        /// Field numbers passed to OnUpdateField, in call order.
        /// </summary>
        readonly List<uint> Redrawn = new List<uint>();

        public DelfFieldNoteTests()
        {
            // Form B1: page sid0 with its FieldNotes and the amount field F7 (value) and the text field F8 (value).
            DomKnow Engine = new DomKnow(Pkg);
            Form F = new Form("B1", 3);
            int Page = F.add(new Group("sid0", Group.TagPage));
            F.add(new Attr("FieldNotes", DelfType.typeString), Page);
            int F7 = F.add(new Group("F7", Group.TagField), Page);
            F.add(new Attr("value", DelfType.typeDouble), F7);
            int F8 = F.add(new Group("F8", Group.TagField), Page);
            F.add(new Attr("value", DelfType.typeString), F8);
            Engine.addForm(F);
            EngineApi.LoadPackage(Engine);
            Assert.True(TDelfForms.CreateForm(Pkg, Root, "1", 0));
            // as the form gives the page's notes: empty (an undefined attribute would read as "Undefined")
            TDelfAttributes.SetEncodedAttribute(TDelfAddressFactory.New(Pkg, Root, "1", 0, "sid0", "", "", -1, "", "FieldNotes", true), "");
            // OnUpdateField is a static event, so Dispose unhooks it; otherwise later tests would
            // keep adding to an old instance's list.
            TDelfFieldNoteList.OnUpdateField += Redraw;
        }

        public void Dispose()
        {
            TDelfFieldNoteList.OnUpdateField -= Redraw;
            EngineApi.UnloadPackage(Pkg);
        }

        void Redraw(object Sender, int aRoot, string FormId, int Instance, int PageIndex, uint FieldNo)
        {
            Redrawn.Add(FieldNo);
        }

        static IDelfAddress Value(string Field)
        {
            return TDelfAddressFactory.New(Pkg, Root, "1", 0, "sid0", "", "", -1, Field, "value", true);
        }

        /// <summary>Runs Show; while the note dialog is shown, Act plays the user on it.</summary>
        static void WithDialog(Action<TFieldNotesDlg> Act, Action Show)
        {
            TNotifyEvent Handler = delegate
            {
                TFieldNotesDlg Dlg = Borland.Vcl.Units.Forms.Screen.ActiveForm as TFieldNotesDlg;
                if (Dlg != null)
                    Act(Dlg);
            };
            Borland.Vcl.Units.Forms.Screen.OnActiveFormChange += Handler;
            try
            {
                Show();
            }
            finally
            {
                Borland.Vcl.Units.Forms.Screen.OnActiveFormChange -= Handler;
            }
        }

        /// <summary>
        /// Formats an amount with the current culture, as a user would type it into the grid.
        /// </summary>
        static string Amount(double V)
        {
            return V.ToString(CultureInfo.CurrentCulture);
        }

        [Fact]
        public void A_note_written_in_the_dialog_is_kept_on_the_page_puts_its_sum_in_the_field_and_is_read_back()
        {
            TDelfFieldNoteList List = new TDelfFieldNoteList();
            // The empty FieldNotes set in the constructor gives a list with no notes.
            Assert.True(List.FillList(Pkg, Root, "1", 0, 0));
            Assert.Equal(0, List.Count);
            double ShownSum = -1;
            WithDialog(Dlg =>
            {
                // The title holds a comma and quotes, and the first item text a comma, to check
                // that they survive the stored text.
                Dlg.TitleEdit.Text = "Stock, \"counted\"";
                Dlg.ItemsGrid.set_Cells(0, 1, "Warehouse, north");
                Dlg.ItemsGrid.set_Cells(1, 1, Amount(1200.5));
                // Row 0 of the grid is its header; items go in rows 1 and 2 with text in column 0
                // and amount in column 1, so the grid is grown to three rows for the second item.
                Dlg.ItemsGrid.RowCount = 3;
                Dlg.ItemsGrid.set_Cells(0, 2, "Shop #2");
                Dlg.ItemsGrid.set_Cells(1, 2, Amount(300));
                Dlg.CommentMemo.Text = "Counted on 31 Dec";
                Dlg.SpesCheckBox.Checked = true;
                // GridSum is read while the dialog is open: 1200.5 + 300 = 1500.5.
                ShownSum = Dlg.GridSum();
                Dlg.ModalResult = TModalResult.mrOk;
            }, () => List.ShowNote(null, 7, Value("F7"), FieldNotesTypes.TTransferType.ttDefined, null, null));

            Assert.Equal(1500.5, ShownSum);
            // On OK the sum is written into F7's number value, field 7 is redrawn, and the page's
            // FieldNotes text starts with the note's field number.
            Assert.Equal(1500.5, TDelfAttributes.GetFloatAttribute(Value("F7")));
            Assert.Contains(7u, Redrawn);
            Assert.StartsWith("[(7,", TDelfAttributes.GetEncodedAttribute(TDelfAddressFactory.New(Pkg, Root, "1", 0, "sid0", "", "", -1, "", "FieldNotes", true)));

            // A new list gets the note back only from the stored text, so these checks cover the
            // full round trip.
            TDelfFieldNoteList Again = new TDelfFieldNoteList();
            Assert.True(Again.FillList(Pkg, Root, "1", 0, 0));
            Assert.Equal(1, Again.Count);
            TDelfFieldNote Note = Again.FindFieldNote(7);
            Assert.Equal("Stock, \"counted\"", Note.Title);
            Assert.Equal("Counted on 31 Dec", Note.Comment);
            Assert.True(Note.Spes);
            Assert.Equal(2, Note.ItemsCount);
            Assert.Equal("Warehouse, north", Note[0].Text);
            Assert.Equal(1200.5, Note[0].Value);
            Assert.Equal("Shop #2", Note[1].Text);
            Assert.Equal(300, Note[1].Value);
            // GetFieldValue gives the sum of the items, 1200.5 + 300.
            Assert.Equal(1500.5, Note.GetFieldValue());
            List.Free();
            Again.Free();
        }

        [Fact]
        public void A_new_note_cancelled_is_not_kept_and_a_text_field_keeps_its_value()
        {
            TDelfFieldNoteList List = new TDelfFieldNoteList();
            Assert.True(List.FillList(Pkg, Root, "1", 0, 0));
            // F8 holds text, so a note on it must not replace its value with a sum.
            TDelfAttributes.SetStringAttribute(Value("F8"), "as entered");
            WithDialog(Dlg =>
            {
                // For a text field the dialog hides the field value label.
                Assert.False(Dlg.FieldValueLabel.Visible);
                Dlg.TitleEdit.Text = "Dropped";
                Dlg.ModalResult = TModalResult.mrCancel;
            }, () => List.ShowNote(null, 8, Value("F8"), FieldNotesTypes.TTransferType.ttDefined, null, null));
            Assert.Equal(0, List.Count);

            WithDialog(Dlg =>
            {
                Dlg.TitleEdit.Text = "Kept";
                Dlg.ItemsGrid.set_Cells(0, 1, "A line");
                Dlg.ItemsGrid.set_Cells(1, 1, Amount(5));
                Dlg.ModalResult = TModalResult.mrOk;
            }, () => List.ShowNote(null, 8, Value("F8"), FieldNotesTypes.TTransferType.ttDefined, null, null));
            Assert.Equal(1, List.Count);
            // After OK the note is kept, and F8 still reads the text set before, not the item sum
            // 5.
            Assert.Equal("as entered", TDelfAttributes.GetEncodedAttribute(Value("F8")));
            List.Free();
        }
    }
}
