/*
 * Checks the own report from end to end. A memo form sits under the current year and is linked
 * from a navigation item. While the options dialog keeps notes included, the form gives a page
 * with its note. Once notes are turned off it gives no page, and a cancelled dialog leaves the
 * stored options as they were. The dialog is driven by hooking the screen's active-form change, so
 * a callback can set its check box and click a button. After each run the chosen options are
 * reloaded from the storage unit before data is collected and printed through the shared report
 * generator manager.
 */
using System.Collections.Generic;
using System.Linq;
using AlreVia;
using AuditFormMdUnit;
using AuditStorageUnit;
using Borland.Vcl;
using DelphiUnityUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using OwnReportOptionsFormUnit;
using PrintOwnReportUnit;
using ReportGeneratorManagerUnit;
using ReTypes;
using Xunit;

namespace AuditApp.Tests
{
    public class OwnReportTests
    {
        // A form with a memo and its three report flags that adds the memo to an own report, as the planning memo form does.
        class TMemoForm : TAuditFormMd
        {
            public TMemoForm() : base("memo form")
            {
                AddModel(new TStrMd("conclusion", ""), false);
                AddModel(new TBoolMd("add-to-pm", false, true), false);
                AddModel(new TBoolMd("add-to-letter-description", false, true), false);
                AddModel(new TBoolMd("add-to-modified", false, true), false);
            }

            public override void AddOwnReportData(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TItemMd TreeMd, TOwnReportOptions ReportOptions, TOwnReportPage ReportPage)
            {
                // The three flag ids are passed in order. In the test only the second flag is
                // true, and the printed row reads the caption followed by a single X. ncNotes is
                // the option that test later turns off to make the page disappear.
                ReportPage.AddNoteCb3("Slutsats", this, "conclusion", new[] { "add-to-pm", "add-to-letter-description", "add-to-modified" }, TReportIncludeNCOption.ncNotes, ReportOptions.Options);
            }
        }

        /// <summary>
        /// Builds the smallest document the report needs: a root with years/current holding the
        /// form, and a tree item whose form id matches the name given to the form's constructor.
        /// The Assert.Same fails early if the item no longer resolves to this exact form instance.
        /// </summary>
        static TAuditStorageUnit NewUnit(string Conclusion)
        {
            TAuditStorageUnit Unit = new TAuditStorageUnit();
            Unit.ModelManager.Model = new TMd("root");
            TMd Current = Unit.ModelManager.Model.AddModel(new TMd("years"), false).AddModel(new TMd("current"), false);
            TMvFormItemMd Item = (TMvFormItemMd)Unit.GetTreeModel(true).AddModel(new TMvFormItemMd("TMemoForm", "memo form", "Planeringsmemo", 1, "{M1}", false, false, TItemType.itFormWithAddress, true, TVisible.vsAlways), false);
            TMemoForm Form = new TMemoForm();
            Current.AddModel(Form, false);
            ((TStrMd)Form.FindModel("conclusion")).Value = Conclusion;
            ((TBoolMd)Form.FindModel("add-to-letter-description")).Value = true;
            Assert.Same(Form, Item.GetAuditFormMd());
            return Unit;
        }

        // Runs the options dialog; while it is shown, Act plays the user.
        static bool Execute(TAuditStorageUnit Unit, System.Action<TOwnReportOptionsForm> Act)
        {
            // Runs on each change of active form, including when the dialog closes. The as-cast
            // skips any other form and the case of no active form.
            TNotifyEvent Handler = delegate
            {
                TOwnReportOptionsForm Form = Borland.Vcl.Units.Forms.Screen.ActiveForm as TOwnReportOptionsForm;
                if (Form != null)
                    Act(Form);
            };
            // The handler is hooked on the shared Screen, so it must be attached before Execute
            // shows the dialog.
            Borland.Vcl.Units.Forms.Screen.OnActiveFormChange += Handler;
            try
            {
                return TOwnReportOptionsForm.Execute(Unit, "Egen rapport");
            }
            finally
            {
                // Removed in finally, so an exception from Act or Execute does not leave the
                // handler attached for later tests.
                Borland.Vcl.Units.Forms.Screen.OnActiveFormChange -= Handler;
            }
        }

        [Fact]
        public void OwnReportTakesTheNotesTheOptionsAskForAndKeepsTheOptionsInTheDocument()
        {
            // The singleton is registered in the container first, and GetInstance(null) then
            // returns that manager.
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(IReportGeneratorManager), new TReportGeneratorManagerSingelton());
            TReportGeneratorManager Manager = TReportGeneratorManager.GetInstance(null);
            TAuditStorageUnit Unit = NewUnit("Risken är låg.");

            // confirmed with the notes: the form's page with its note, the set flag marked X
            Assert.True(Execute(Unit, Form => { Assert.True(Form.IncludeNotesCheckBox.Checked); Form.OkButton.Click(); }));
            TOwnReportData Data = new TOwnReportData();
            TOwnReportOptions Options = new TOwnReportOptions();
            // Options are read back from the unit's root property, so this sees what the OK click
            // stored and not the dialog's own state.
            TOwnReportOptionsForm.LoadFromRootProperty(Unit, Options);
            Data.Collect(Unit, Options);
            TOwnReport Report = new TOwnReport(Unit, "Egen rapport", "1", Data);
            Manager.Print(Report);
            List<string> Rows = new List<string>();
            foreach (TPage Page in Report.PageColl)
                foreach (TRowObj Row in Page.Body)
                    Rows.Add(string.Join("|", Row.ColumnColl.Cast<TPrnTextObj>().Select(T => T.Text)));
            // Only the first four body rows are compared: the numbered title, the tree item's
            // caption, the note row with its mark, then the memo text.
            Assert.Equal(new[] { "1 Egen rapport", "Planeringsmemo", "Slutsats|X", "Risken är låg." }, Rows.Take(4).ToArray());

            // the notes left out: kept in the document, and the form gives no page
            Assert.True(Execute(Unit, Form => { Form.IncludeNotesCheckBox.Checked = false; Form.OkButton.Click(); }));
            // A fresh options object, so nothing from the earlier load carries over into this
            // check.
            Options = new TOwnReportOptions();
            TOwnReportOptionsForm.LoadFromRootProperty(Unit, Options);
            Assert.False(Options.Includes(TReportIncludeNCOption.ncNotes));
            Data = new TOwnReportData();
            Data.Collect(Unit, Options);
            // With ncNotes off, the memo's note is the form's only content, so no page is
            // collected.
            Assert.Equal(0, Data.PageCount);

            // cancelled: nothing kept
            Assert.False(Execute(Unit, Form => { Form.IncludeNotesCheckBox.Checked = true; Form.CancelButton.Click(); }));
            // Reuses the Options object that already has notes off. Had the cancelled dialog
            // stored its checked box, this reload would turn notes back on.
            TOwnReportOptionsForm.LoadFromRootProperty(Unit, Options);
            Assert.False(Options.Includes(TReportIncludeNCOption.ncNotes));
        }
    }
}
