/*
 * Tests the report preview, where a report is rendered into a TRendableReportDataView whose
 * TPreviewForm child shows the pages. The view sits either in a modal form or in a view manager
 * the program supplies. ShowModal hooks the screen's active-form change so a test can act on the
 * modal form while ShowReportModal runs, and unhooks it afterwards. The tests page, print and
 * export through the modal form, and check that the form keeps its size from one showing to the
 * next. They also check that a second report replaces the view while only one model remains.
 */
using System.Collections.Generic;
using AlreVia;
using Borland.Vcl;
using Borland.Vcl.Units;
using DelphiUnityUnit;
using RendableReportDataModelManagerUnit;
using RendableReportDataViewUnit;
using RendableReportModalFormUnit;
using ReportGeneratorManagerUnit;
using ReportPreviewFormUnit;
using ReportTypesUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class ReportPreviewTests
    {
        class TRowsReport : TCyveviaReport
        {
            /// <summary>
            /// Number of rows Body prints, one text per row.
            /// </summary>
            readonly int FRows;

            public TRowsReport(object Manager, int Rows) : base(Manager, new DataProviderUnit.TDataProvider(), "Rows")
            {
                FRows = Rows;
            }

            public override void Body()
            {
                for (int I = 0; I < FRows; I++)
                {
                    TextPrint("Row " + I, 0, "NM", TTabAlignment.taLeft);
                    NewRow();
                }
            }
        }

        /// <summary>
        /// Samples every second pixel of an A4 page and returns true at the first pixel that is not
        /// white.
        /// </summary>
        static bool HasInk(TCanvas Canvas)
        {
            // An A4 page at 96 dpi: 794 x 1123 pixels.
            for (int Y = 0; Y < 1123; Y += 2)
                for (int X = 0; X < 794; X += 2)
                    if (Canvas.get_Pixels(X, Y) != TColor.clWhite)
                        return true;
            return false;
        }

        static TPreviewForm PreviewOf(TRendableReportDataView View)
        {
            // Returns the view's first child control that is a preview form, or null when there is
            // none.
            for (int I = 0; I < View.ControlCount; I++)
                if (View.get_Controls(I) is TPreviewForm)
                    return (TPreviewForm)View.get_Controls(I);
            return null;
        }

        // Shows the report in the modal preview through the storage unit's report model manager; Act runs while it is shown.
        static void ShowModal(PelviZo.TMEPStorageUnit StorageUnit, TRendableReportDataView.TOptions Options, System.Action<TRendableReportModalForm> Act)
        {
            // Set before the modal call, since that call returns only after the form closes. Act
            // runs when a modal report form becomes active.
            Forms.Screen.OnActiveFormChange = Sender =>
            {
                TRendableReportModalForm F = Forms.Screen.ActiveForm as TRendableReportModalForm;
                // Other forms that become active are ignored.
                if (F != null)
                    Act(F);
            };
            try
            {
                TRendableReportDataModelManager.GetInstance(StorageUnit, true).ShowReportModal(Options);
            }
            finally
            {
                // Cleared in finally so the handler does not outlive this call, even when the
                // modal call throws.
                Forms.Screen.OnActiveFormChange = null;
            }
        }

        [Fact]
        public void AReportIsLaidOutInTheModalPreviewPagedPrintedAndExported()
        {
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(IReportGeneratorManager), new TReportGeneratorManagerSingelton());
            PelviZo.TMEPStorageUnit StorageUnit = new PelviZo.TMEPStorageUnit();
            TReportGeneratorManager Manager = TReportGeneratorManager.GetInstance(StorageUnit);
            // 100 rows of text fill two pages.
            TRowsReport Report = new TRowsReport(Manager, 100);
            TRendableReportDataView.TOptions Options = new TRendableReportDataView.TOptions(Manager);
            Options.Report = Report;
            Options.ExportMethods = "PDF";
            List<string> Exported = new List<string>();
            // Records the report name and the methods of each export request.
            Options.OnPreviewExport += (Sender, Exp, Methods) => Exported.Add(Exp.GetReportName() + ":" + Methods);
            bool Shown = false;
            ShowModal(StorageUnit, Options, F =>
            {
                Shown = true;
                TRendableReportDataView View = (TRendableReportDataView)F.CYVEVIAViewManager.View.GetInstance();
                // The modal form is the view's parent.
                Assert.Same(F, View.Parent);
                TPreviewForm Preview = PreviewOf(View);
                // 100 rows of the normal font take two pages; the first is shown.
                Assert.Equal(2, Preview.PageCount);
                Assert.Equal(0, Preview.PageIndex);
                Assert.True(HasInk(Preview.PageCanvas));
                ushort Key = 0x22; // Page Down, through the modal form
                F.FormKeyDown(F, ref Key, default(TShiftState));
                Assert.Equal(1, Preview.PageIndex);
                // A second Page Down on the last page leaves the preview there.
                Key = 0x22;
                F.FormKeyDown(F, ref Key, default(TShiftState));
                Assert.Equal(1, Preview.PageIndex);
                // Print menu: the page shown, then all pages, each as one print job.
                F.Currentpage1.Click();
                Assert.Single(Printers.Printer().Pages);
                F.All1.Click();
                Assert.Equal(2, Printers.Printer().Pages.Count);
                // Export raises OnPreviewExport once, with the report's name and the methods set
                // in the options.
                F.ExportButton.Click();
                Assert.Equal(new[] { "Rows:PDF" }, Exported.ToArray());
            });
            // Fails if the handler never saw the modal form.
            Assert.True(Shown);
        }

        [Fact]
        public void ThePreviewRemembersItsSizeForTheNextTime()
        {
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(IReportGeneratorManager), new TReportGeneratorManagerSingelton());
            PelviZo.TMEPStorageUnit StorageUnit = new PelviZo.TMEPStorageUnit();
            TReportGeneratorManager Manager = TReportGeneratorManager.GetInstance(StorageUnit);
            TRendableReportDataView.TOptions Options = new TRendableReportDataView.TOptions(Manager);
            Options.Report = new TRowsReport(Manager, 3);
            // The width varies with the tick count, so a width saved by an earlier run matches
            // only by chance.
            int Wide = 600 + System.Environment.TickCount % 100;
            ShowModal(StorageUnit, Options, F =>
            {
                F.Width = Wide;
                F.Height = 480;
                // Normal window state, so the width and height set here are the form's own size.
                F.WindowState = TWindowState.wsNormal;
            });
            Options = new TRendableReportDataView.TOptions(Manager);
            Options.Report = new TRowsReport(Manager, 3);
            int Width = 0, Height = 0;
            // A second showing with new options reads the size the form opens with.
            ShowModal(StorageUnit, Options, F =>
            {
                Width = F.Width;
                Height = F.Height;
            });
            Assert.Equal(Wide, Width);
            Assert.Equal(480, Height);
        }
            [Fact]
        public void AReportIsShownInTheViewManagerTheProgramHandsIn()
        {
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(IReportGeneratorManager), new TReportGeneratorManagerSingelton());
            PelviZo.TMEPStorageUnit StorageUnit = new PelviZo.TMEPStorageUnit();
            TReportGeneratorManager Manager = TReportGeneratorManager.GetInstance(StorageUnit);
            TRendableReportDataModelManager ModelManager = TRendableReportDataModelManager.GetInstance(StorageUnit, true);
            TRendableReportDataView.TOptions Options = new TRendableReportDataView.TOptions(Manager);
            Options.Report = new TRowsReport(Manager, 3);
            // With no view manager to show the report in, ShowReport throws.
            Assert.Throws<System.Exception>(() => ModelManager.ShowReport(Options));

            TForm MainForm = new TForm(null, 0, TFormBorderStyle.bsSizeable);
            ValsaRen.TMEPViewManager ViewManager = new ValsaRen.TMEPViewManager(MainForm);
            // The program hands in its view manager through this event.
            ModelManager.OnGetViewManager += (Sender, aOptions) => ViewManager;
            ModelManager.ShowReport(Options);
            TRendableReportDataView View = (TRendableReportDataView)ViewManager.View.GetInstance();
            Assert.Same(MainForm, View.Parent);
            // The view shows the model manager's model.
            Assert.Same(ModelManager.FindModel(), ((DataModelTypes.IMEPView)View).GetModel());
            Assert.Equal(1, PreviewOf(View).PageCount);
            // A second report takes the place of the first: one model, a new view.
            TRendableReportDataView.TOptions Second = new TRendableReportDataView.TOptions(Manager);
            // 200 rows take four pages, as 100 rows took two.
            Second.Report = new TRowsReport(Manager, 200);
            ModelManager.ShowReport(Second);
            TRendableReportDataView View2 = (TRendableReportDataView)ViewManager.View.GetInstance();
            Assert.NotSame(View, View2);
            // The first view is taken off its parent.
            Assert.Null(View.Parent);
            Assert.Equal(4, PreviewOf(View2).PageCount);
            // Both reports share one model.
            Assert.Equal(1, ModelManager.ModelsCount);
        }
    }
}
