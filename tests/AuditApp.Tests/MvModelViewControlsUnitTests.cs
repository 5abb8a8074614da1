/*
 * Exercises controls bound to models: each test builds a fresh model tree with NewManager and a
 * TView whose BaseAddress is "/root", then sets a relative Address so the control finds its model.
 * Model changes show up in the control's text at once. Typed text reaches the model only when
 * editing stops, through StopEditing or by moving focus to another control. Text the control
 * cannot parse, or a model of the wrong type, leaves the model unchanged, and wrong types are
 * reported through the IMEPMessages interface installed with TMEPMessages.SetInterface. Later
 * tests cover the endless grid, which drives its column controls from the current row, and the
 * modal memo form.
 */
using System.Collections.Generic;
using Borland.Vcl;
using CYVEVIAMessagesUnit;
using CYVEVIAMessagesUnit.Interface;
using IMEPMessages = CYVEVIAMessagesUnit.Interface.IMEPMessages;
using MvEndlessControlUnit;
using MvMemoEditFormUnit;
using MvModelUnit;
using MvModelViewControlsUnit;
using MvViewUnit;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>056's model-bound view controls on a view (TView) over a model manager.</summary>
    public class MvModelViewControlsUnitTests
    {
        /// <summary>
        /// Keeps only the Text argument of each error, in call order, so a test can compare the
        /// exact messages; AskMsg answers with the enum's default value.
        /// </summary>
        class MessageRecorder : IMEPMessages
        {
            public readonly List<string> Errors = new List<string>();
            public void ErrMsg(TErrMsgKind Kind, int HelpId, string Text, string Caption, string Details) { Errors.Add(Text); }
            public TAskMsgResult AskMsg(int HelpId, string Text, TAskMsgBtn Buttons, string Action) { return default(TAskMsgResult); }
        }

        /// <summary>Types keys into the combo box as the user would.</summary>
        class TypedCombo : TIntMvComboBox
        {
            /// <summary>
            /// Created with a null owner like every other control here, so the test frees it in its
            /// finally block.
            /// </summary>
            public TypedCombo() : base(null) { }
            /// <summary>
            /// Routes a key through the protected KeyPress handler and returns the char it leaves
            /// behind; a rejected key comes back as '\x0'.
            /// </summary>
            public char Press(char Key) { KeyPress(ref Key); return Key; }
        }

        /// <summary>
        /// A new tree for every test, so no test sees another's edits: string, int (12), bool and
        /// date (0) models plus a two-column grid with two rows. GetCell takes the column first and
        /// the row second, so model row 0 holds sru "7201" and model row 1 holds "7202" with parent
        /// set to true.
        /// </summary>
        static TModelManager NewManager()
        {
            TModelManager M = new TModelManager(null);
            TMd Root = new TMd("root");
            Root.AddModel(new TStrMd("name", "Acme"), false);
            Root.AddModel(new TIntMd("staff", 12), false);
            Root.AddModel(new TBoolMd("listed", false, true), false);
            Root.AddModel(new TDateMd("closing", 0), false);
            // AddModel returns the model it added, hence the cast to reach the grid's own members.
            TGridMd Grid = (TGridMd)Root.AddModel(new TGridMd("grid"), false);
            Grid.AddModel(new TColMd("sru", new TStrMd("", "")), false);
            Grid.AddModel(new TColMd("parent", new TBoolMd("", false, true)), false);
            Grid.AddRow();
            Grid.AddRow();
            ((TStrMd)Grid.GetCell(0, 0)).Value = "7201";
            ((TStrMd)Grid.GetCell(0, 1)).Value = "7202";
            ((TBoolMd)Grid.GetCell(1, 1)).Value = true;
            M.Model = Root;
            return M;
        }

        /// <summary>
        /// Controls resolve their Address against BaseAddress, so "name" reaches "/root/name".
        /// </summary>
        static TView NewView(TModelManager M)
        {
            TView View = new TView(null);
            View.ModelManager = M;
            View.BaseAddress = "/root";
            return View;
        }

        [Fact]
        public void StrMvEditShowsItsModelAndWritesTheTypedTextBack()
        {
            TModelManager M = NewManager();
            TView View = NewView(M);
            TStrMvEdit Edit = new TStrMvEdit(null);
            TStrMvEdit Other = new TStrMvEdit(null);
            try
            {
                Edit.View = View;
                Edit.Address = "name";
                // Setting View and Address is enough for the edit to show the model's current
                // value.
                Assert.Equal("Acme", Edit.Text);

                ((TStrMd)M.GetModelWithAddress("/root/name")).Value = "Beta";
                Assert.Equal("Beta", Edit.Text);

                // While the edit has focus, the typed text stays in the control and the model
                // still holds "Beta".
                Edit.SetFocus();
                Edit.Text = "Gamma";
                Assert.Equal("Beta", ((TStrMd)M.GetModelWithAddress("/root/name")).Value);
                // Moving focus to another control ends the edit and writes "Gamma" back.
                Other.SetFocus();
                Assert.Equal("Gamma", ((TStrMd)M.GetModelWithAddress("/root/name")).Value);
            }
            finally
            {
                // Only the controls are freed; the view and manager have no Free call here.
                Edit.Free();
                Other.Free();
            }
        }

        [Fact]
        public void IntMvComboBoxStoresDigitsOnlyAndPutsTheModelBackOnBadText()
        {
            TModelManager M = NewManager();
            TIntMvComboBox Combo = new TIntMvComboBox(null);
            try
            {
                Combo.View = NewView(M);
                Combo.Address = "staff";
                Assert.Equal("12", Combo.Text);
                // Only the digits count: "1,234" is stored as 1234.
                Combo.Text = "1,234";
                Combo.StopEditing();
                Assert.Equal(1234, ((TIntMd)M.GetModelWithAddress("/root/staff")).Value);
                // "1-2" is rejected as a whole: the model keeps 1234 and the text is set back from
                // the model.
                Combo.Text = "1-2";
                Combo.StopEditing();
                Assert.Equal(1234, ((TIntMd)M.GetModelWithAddress("/root/staff")).Value);
                Assert.Equal("1234", Combo.Text);
                // Blank text gives the combo a Value of 0.
                Combo.Text = " ";
                Combo.StopEditing();
                Assert.Equal(0, Combo.Value);
            }
            finally
            {
                Combo.Free();
            }
        }

        [Fact]
        public void IntMvComboBoxKeysAndItems()
        {
            TypedCombo Combo = new TypedCombo();
            try
            {
                // With AllowNeg off, '-' is swallowed. Once it is on, '-' passes, letters are
                // still swallowed and digits pass.
                Assert.Equal('\x0', Combo.Press('-'));
                Combo.AllowNeg = true;
                Assert.Equal('-', Combo.Press('-'));
                Assert.Equal('\x0', Combo.Press('a'));
                Assert.Equal('7', Combo.Press('7'));

                // "-5" is added while negatives are allowed; turning AllowNeg off then rewrites
                // the stored item to "5".
                Combo.AddItem("-5", null);
                Combo.AllowNeg = false;
                Assert.Equal("5", Combo.Items[0]);
                // AddItem throws on non-numeric text, on a negative while AllowNeg is off, and on
                // text longer than MaxLength (three digits against 2).
                Assert.Throws<System.Exception>(() => Combo.AddItem("x", null));
                Assert.Throws<System.Exception>(() => Combo.AddItem("-1", null));
                Combo.MaxLength = 2;
                Assert.Throws<System.Exception>(() => Combo.AddItem("123", null));
            }
            finally
            {
                Combo.Free();
            }
        }

        [Fact]
        public void AModelOfAnotherTypeIsReportedAndLeftAlone()
        {
            TModelManager M = NewManager();
            MessageRecorder Messages = new MessageRecorder();
            TMEPMessages.SetInterface(Messages);
            TStrMvEdit Edit = new TStrMvEdit(null);
            TIntMvComboBox Combo = new TIntMvComboBox(null);
            try
            {
                Edit.View = NewView(M);
                // "staff" is an int model, so the string edit shows empty text instead of its
                // value.
                Edit.Address = "staff";
                Assert.Equal("", Edit.Text);
                Edit.Text = "x";
                Edit.StopEditing();
                Combo.View = Edit.View;
                Combo.Address = "name";
                Combo.Text = "7";
                Combo.StopEditing();
                // One message per mismatched control, in this order, each naming the full address
                // (base plus relative); neither model is changed.
                Assert.Equal(new[] { "Wrong model type at this address /root/staff", "Wrong model type at this address /root/name" }, Messages.Errors);
                Assert.Equal(12, ((TIntMd)M.GetModelWithAddress("/root/staff")).Value);
                Assert.Equal("Acme", ((TStrMd)M.GetModelWithAddress("/root/name")).Value);
            }
            finally
            {
                // The recorder is installed through a static call, so it is removed here before
                // the controls are freed.
                TMEPMessages.SetInterface(null);
                Edit.Free();
                Combo.Free();
            }
        }

        [Fact]
        public void IntMvEditFormatsZeroAndThousands()
        {
            TModelManager M = NewManager();
            TIntMvEdit Edit = new TIntMvEdit(null);
            TIntMvEdit Other = new TIntMvEdit(null);
            try
            {
                Edit.View = NewView(M);
                Edit.Address = "staff";
                ((TIntMd)M.GetModelWithAddress("/root/staff")).Value = 0;
                // Zero shows as empty text until ShowZero is set.
                Assert.Equal("", Edit.Text);
                Edit.ShowZero = true;
                Assert.Equal("0", Edit.Text);
                Edit.ThousandSep = true;
                ((TIntMd)M.GetModelWithAddress("/root/staff")).Value = 1234567;
                // With ThousandSep, the text of the unfocused edit uses the current culture's
                // group separator; once focused it shows plain digits for typing.
                Assert.Equal(1234567.ToString("#,##0", System.Globalization.CultureInfo.CurrentCulture), Edit.Text);
                Edit.SetFocus();
                Assert.Equal("1234567", Edit.Text);
                // "abc" cannot be parsed, so leaving the edit keeps 1234567 in the model.
                Edit.Text = "abc";
                Other.SetFocus();
                Assert.Equal(1234567, ((TIntMd)M.GetModelWithAddress("/root/staff")).Value);
            }
            finally
            {
                Edit.Free();
                Other.Free();
            }
        }

        [Fact]
        public void FloatMvEditRoundsTypedValuesButLeavesAnUntouchedModelAlone()
        {
            TModelManager M = NewManager();
            // The float model is added only here, after NewManager has built the common tree.
            TFloatMd Rate = (TFloatMd)M.Model.AddModel(new TFloatMd("rate", 1.23456), false);
            TFloatMvEdit Edit = new TFloatMvEdit(null);
            try
            {
                Edit.View = NewView(M);
                Edit.Address = "rate";
                // The model is shown with two decimals and the VCL decimal separator: 1.23456
                // appears as 1.23.
                Assert.Equal(1.23.ToString("F2", new System.Globalization.NumberFormatInfo { NumberDecimalSeparator = Borland.Vcl.Units.SysUtils.DecimalSeparator.ToString() }), Edit.Text);
                // Stopping without typing leaves 1.23456 as it is, so the display rounding never
                // reaches the model.
                Edit.StopEditing();
                Assert.Equal(1.23456, Rate.Value);
                // Typed 2.346 is stored rounded to two decimals, 2.35, compared to 10 places.
                Edit.Text = "2" + Borland.Vcl.Units.SysUtils.DecimalSeparator + "346";
                Edit.StopEditing();
                Assert.Equal(2.35, Rate.Value, 10);
            }
            finally
            {
                Edit.Free();
            }
        }

        [Fact]
        public void MvCheckBoxWritesClicksAndShowsAnUndefinedModelGrayed()
        {
            TModelManager M = NewManager();
            TMvCheckBox Box = new TMvCheckBox(null);
            try
            {
                Box.View = NewView(M);
                Box.Address = "listed";
                // One click on the unchecked box sets the model to true.
                Box.Click();
                Assert.True(((TBoolMd)M.GetModelWithAddress("/root/listed")).Value);
                // With AllowGrayed on, marking the model undefined shows the box grayed instead of
                // checked.
                Box.AllowGrayed = true;
                ((TBoolMd)M.GetModelWithAddress("/root/listed")).Defined = false;
                Assert.Equal(TCheckBoxState.cbGrayed, Box.State);
            }
            finally
            {
                Box.Free();
            }
        }

        [Fact]
        public void DateMvEditHandsBadTextToOnErrorAndShowsTheModelAgain()
        {
            TModelManager M = NewManager();
            TDateMvEdit Edit = new TDateMvEdit(null);
            try
            {
                TDateMd Failed = null;
                // The handler receives the control's date model, the same object the manager
                // returns for "/root/closing".
                Edit.OnError = (S, Md) => Failed = Md;
                Edit.View = NewView(M);
                Edit.Address = "closing";
                Edit.Text = "no date";
                Edit.StopEditing();
                Assert.Same(M.GetModelWithAddress("/root/closing"), Failed);
                // After the failed parse, the edit shows the model again, and the date model of 0
                // shows as empty text.
                Assert.Equal("", Edit.Text);
            }
            finally
            {
                Edit.Free();
            }
        }

        [Fact]
        public void EndlessShowsTheGridRowsAndItsColumnControlsEditTheCurrentRow()
        {
            TModelManager M = NewManager();
            TView View = NewView(M);
            TMvEndless Grid = new TMvEndless(null);
            TStrMvEdit Sru = new TStrMvEdit(null);
            TMvCheckBox Parent = new TMvCheckBox(null);
            try
            {
                // Column controls are bound to column addresses under the grid and then added to
                // Columns. RowCount is the model's two rows plus the title row 0.
                Sru.View = View;
                Sru.Address = "grid/sru";
                Parent.View = View;
                Parent.Address = "grid/parent";
                Grid.View = View;
                Grid.Address = "grid";
                Grid.Columns.Add(Sru).Title = "SRU";
                Grid.Columns.Add(Parent);
                Assert.Equal(3, Grid.RowCount);
                Assert.Equal("SRU", Grid.GetCellText(0, 0));
                // GetCellText takes the column first: column 0, row 2 is the second model row,
                // "7202".
                Assert.Equal("7202", Grid.GetCellText(0, 2));
                // Column controls show the current row; grid row 1 is model row 0.
                Assert.Equal("7201", Sru.Text);

                // Clearing CanSelect in OnSelectCell blocks the move, so the edit still shows the
                // first row.
                Grid.OnSelectCell = (object S, int C, int R, ref bool CanSelect) => CanSelect = false;
                Grid.Row = 2;
                Assert.Equal("7201", Sru.Text);
                Grid.OnSelectCell = null;
                Grid.Row = 2;
                Assert.Equal("7202", Sru.Text);
                Assert.Equal(TCheckBoxState.cbChecked, Parent.State);
                // Text typed into a column control is written to the row being left when the grid
                // moves, here the model row addressed as sru[2].
                Sru.Text = "7300";
                Grid.Row = 1;
                Assert.Equal("7300", ((TStrMd)M.GetModelWithAddress("/root/grid/sru[2]")).Value);

                // Without eoAllowAddRow, AddRow leaves the count at 3.
                Grid.AddRow();
                Assert.Equal(3, Grid.RowCount);
                Grid.Options = TEndlessOptionsSet.eoAllowAddRow | TEndlessOptionsSet.eoAllowDeleteRow;
                // With the option set, a row is added and becomes the current row, 3.
                Grid.AddRow();
                Assert.Equal(4, Grid.RowCount);
                Assert.Equal(3, Grid.Row);
                // OnDeleteRow returning false vetoes the delete. Without a handler, current row 3
                // is removed and the current row moves to 2.
                Grid.OnDeleteRow = (S, R) => false;
                Grid.DeleteRow();
                Assert.Equal(4, Grid.RowCount);
                Grid.OnDeleteRow = null;
                Grid.DeleteRow();
                Assert.Equal(3, Grid.RowCount);
                Assert.Equal(2, Grid.Row);
            }
            finally
            {
                Grid.Free();
                Sru.Free();
                Parent.Free();
            }
        }

        [Fact]
        public void MemoEditFormReturnsTheTextOnlyWhenEditedAndConfirmed()
        {
            TNotifyEvent Press = null;
            string Button = "OkBtn";
            // Runs when the modal form becomes active. It types "edited" into the memo and clicks
            // the button named by Button, so CreateModal returns with no user input.
            Press = S =>
            {
                // Any active form that is not the memo form is ignored.
                TMvMemoEditForm F = Borland.Vcl.Units.Forms.Screen.ActiveForm as TMvMemoEditForm;
                if (F == null)
                    return;
                F.Memo.Text = "edited";
                (Button == "OkBtn" ? F.OkBtn : F.CancelBtn).Click();
            };
            Borland.Vcl.Units.Forms.Screen.OnActiveFormChange = Press;
            try
            {
                string Text = "long text";
                // With true and OK, the edited text is returned and the result is true. With
                // false, the result is false and Text is unchanged even though the memo was edited
                // and OK was clicked. Cancel also returns false and leaves Text as it was.
                Assert.True(TMvMemoEditForm.CreateModal(null, true, ref Text));
                Assert.Equal("edited", Text);
                Text = "long text";
                Assert.False(TMvMemoEditForm.CreateModal(null, false, ref Text));
                Assert.Equal("long text", Text);
                Button = "CancelBtn";
                Assert.False(TMvMemoEditForm.CreateModal(null, true, ref Text));
                Assert.Equal("long text", Text);
            }
            finally
            {
                // Screen is shared, so the handler is removed or it would click buttons on forms
                // in later tests.
                Borland.Vcl.Units.Forms.Screen.OnActiveFormChange = null;
            }
        }
    }
}
