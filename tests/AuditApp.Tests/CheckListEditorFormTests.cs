/*
 * Drives the modal checklist editor on a storage unit built in memory. Run subscribes to
 * Screen.OnActiveFormChange, so its callback acts on the editor once it becomes the active form.
 * ShowDlg returns after the callback sets ModalResult. The test adds two checklist form items to
 * the unit's navigation tree, executes them and reads their grids by address. It then places the
 * unit in a fresh global AuditApp, which it restores afterwards. A first run edits both checklists
 * and confirms, and a second run clears the text and cancels.
 */
using System;
using AuditStorageUnit;
using Borland.Vcl;
using CheckListEditorFormUnit;
using MvClosingAuditCheckListUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>The MASTER user's checklist editor (Xvfb) on the open document's checklist forms.</summary>
    public class CheckListEditorFormTests
    {
        /// <summary>
        /// Adds a form item of the given class and id to the tree and executes it. It then reads
        /// the grid at the item's address plus "/checklist", so the caller gets the grid the editor
        /// will change.
        /// </summary>
        static TGridMd CheckList(TAuditStorageUnit Unit, TItemMd Tree, string ClassName, string Id, string Caption)
        {
            TMvFormItemMd Item = (TMvFormItemMd)Tree.AddModel(new TMvFormItemMd(ClassName, Id, Caption, 0, "{" + Id + "}", false, false, TItemType.itItem, true, TVisible.vsAlways), false);
            Item.Execute();
            return (TGridMd)Unit.ModelManager.GetModelWithAddress(Item.GetMvAddress() + "/checklist");
        }

        /// <summary>Runs ShowDlg; while the form is shown, Act plays the user on it.</summary>
        static void Run(Action<TCheckListEditorForm> Act)
        {
            // Fires on every change of active form. It acts only when the active form is the
            // checklist editor, so other forms pass untouched.
            TNotifyEvent Handler = delegate
            {
                TCheckListEditorForm Form = Borland.Vcl.Units.Forms.Screen.ActiveForm as TCheckListEditorForm;
                if (Form != null)
                    Act(Form);
            };
            Borland.Vcl.Units.Forms.Screen.OnActiveFormChange += Handler;
            try
            {
                TCheckListEditorForm.ShowDlg();
            }
            finally
            {
                // The handler is removed in finally, so a later dialog never runs this Act, even
                // when ShowDlg throws.
                Borland.Vcl.Units.Forms.Screen.OnActiveFormChange -= Handler;
            }
        }

        [Fact]
        public void The_questions_edited_land_in_the_checklists_and_Cancel_keeps_nothing()
        {
            TAuditStorageUnit Unit = new TAuditStorageUnit();
            Unit.ModelManager.Model = new TMd("root");
            TMd Years = Unit.ModelManager.Model.AddModel(new TMd("years"), false);
            Years.AddModel(new TMd("previous"), false);
            Years.AddModel(new TMd("current"), false);
            // Building the tree after "years" exists.
            TItemMd Tree = Unit.GetTreeModel(true);
            TGridMd Going = CheckList(Unit, Tree, "TMvGoingCACheckListModel", "going-on-concern", "Going concern");
            // One existing question answered "yes", so the test can check that the answer stays on
            // row 0 when the question text changes.
            Going.AddRow();
            ((TStrMd)Going.GetCell(0, 0)).Value = "Is the company a going concern?";
            ((TStrMd)Going.GetCell(1, 0)).Value = "yes";
            TGridMd Service = CheckList(Unit, Tree, "TMvServiceCACheckListModel", "service-organization", "Service organisation");

            // The editor works on the global AuditApp's storage units, so a fresh one holding only
            // this unit is installed and the old one is put back in finally.
            AuditAppUnit.TAuditApp OldApp = AuditAppUnit.Units.AuditAppUnit.AuditApp;
            AuditAppUnit.TAuditApp App = new AuditAppUnit.AuditApp();
            App.AuditStorageUnitList.Add(Unit, true);
            AuditAppUnit.Units.AuditAppUnit.AuditApp = App;
            try
            {
                string[] Listed = null;
                string Shown = null;
                // Each memo line becomes a question row. Clicking the second list item stores the
                // first checklist's two lines before the memo shows the service checklist. OK then
                // stores the single line there.
                Run(Form =>
                {
                    Listed = new[] { Form.CheckListsListBox.Items[0], Form.CheckListsListBox.Items[1] };
                    Shown = Form.QuestionsMemo.Text;
                    Form.QuestionsMemo.Text = "Is the company a going concern for a year?\r\nAre there doubts?";
                    Form.CheckListsListBox.ItemIndex = 1;
                    Form.CheckListsListBoxClick(Form.CheckListsListBox);
                    Form.QuestionsMemo.Text = "Is a service organisation used?";
                    Form.ModalResult = TModalResult.mrOk;
                });
                Assert.Equal(new[] { "Going concern", "Service organisation" }, Listed);
                Assert.Equal("Is the company a going concern?", Shown);
                // The edited first row keeps its "yes" answer, and the second line is added as a
                // new row.
                Assert.Equal(2, Going.RowCount());
                Assert.Equal("Is the company a going concern for a year?", Going.GetCell(0, 0).ValueAsString());
                Assert.Equal("yes", Going.GetCell(1, 0).ValueAsString());
                Assert.Equal("Are there doubts?", Going.GetCell(0, 1).ValueAsString());
                Assert.Equal(1, Service.RowCount());
                Assert.Equal("Is a service organisation used?", Service.GetCell(0, 0).ValueAsString());

                // Cancel discards the cleared memo, so both going-concern rows remain.
                Run(Form =>
                {
                    Form.QuestionsMemo.Text = "";
                    Form.ModalResult = TModalResult.mrCancel;
                });
                Assert.Equal(2, Going.RowCount());
                Assert.Equal("Are there doubts?", Going.GetCell(0, 1).ValueAsString());
            }
            finally
            {
                AuditAppUnit.Units.AuditAppUnit.AuditApp = OldApp;
            }
        }
    }
}
