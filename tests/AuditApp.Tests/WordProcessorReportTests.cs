/*
 * Tests the report made from a word-processor document: TWordProcessorReport asks the view factory
 * for a hidden view, takes its pages as temporary files and counts InitReport/DoneReport calls per
 * report Id. The test creator answers only for one model and records the options it was given. The
 * hidden view counts how often its pages are taken and whether it was closed.
 */
using System.Collections.Generic;
using System.IO;
using DataModelTypes;
using WordProcessorModelManagerUnit;
using WordProcessorModelUnit;
using WordProcessorReportUnit;
using WordProcessorViewOptionsUnit;
using WPViewUnit;
using WpViewFactoryUnit;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>
    /// The report of a word-processor document (063) on the report engine: its pages come from a hidden view (065's WPF
    /// window does not run here; a test creator stands for it and writes one file per page).
    /// </summary>
    public class WordProcessorReportTests
    {
        /// <summary>
        /// A hidden view that makes Pages empty temporary files on each call. It returns a copy of
        /// the list, so the test keeps its own list even if the report changes the one it got.
        /// </summary>
        class THiddenPages : IWpHiddenView
        {
            public int Pages;
            public int Taken;
            public bool Closed;
            public List<string> Files;
            public List<string> GetWpPagesAsEmf()
            {
                // Counts how many times the report took the pages. A second InitReport on an open
                // report must not add to it.
                Taken++;
                Files = new List<string>();
                for (int i = 0; i < Pages; i++)
                    Files.Add(Path.GetTempFileName());
                return new List<string>(Files);
            }
            public void Close() { Closed = true; }
        }

        /// <summary>
        /// Makes hidden views only for Model and never makes ordinary views.
        /// </summary>
        class TCreator : TWpViewFactory.TCreator
        {
            public TWordProcessorModel Model;
            public THiddenPages View;
            public TWordProcessorViewOptions Options;
            public override bool CreateView(IMEPModel Model, object Options, IMEPView CurrentView, out IMEPView NewView)
            {
                NewView = null;
                return false;
            }
            public override bool CreateHiddenView(IMEPModel Model, object Options, out IWpHiddenView NewView)
            {
                NewView = Model == this.Model ? View : null;
                // Stores the options on every call, even when it declines.
                this.Options = Options as TWordProcessorViewOptions;
                return NewView != null;
            }
        }

        [Fact]
        public void TheDocumentsPagesAreTakenOnceWhileTheReportIsOpenAndDeletedWhenItIsDone()
        {
            TWordProcessorModelManager Manager = new TWordProcessorModelManager();
            // A model with identifier 4 whose hidden view yields three pages.
            TCreator Creator = new TCreator { Model = Manager.InsertModel(4), View = new THiddenPages { Pages = 3 } };
            TWpViewFactory.AddFactory(Creator);
            TWordProcessorReport Report = new TWordProcessorReport(null, Creator.Model);
            Report.IsDraft = true;

            string Id = Report.InitReport();
            List<string> Files = Creator.View.Files;
            // A second InitReport on the open report reuses its pages, so Taken stays 1.
            Report.InitReport();

            Assert.Equal(3, Report.GetPageCount(Id));
            Assert.Equal(1, Creator.View.Taken);
            Assert.True(Creator.View.Closed);
            Assert.True(Creator.Options.Hidden);
            Assert.True(Creator.Options.IsDraft);
            Assert.Equal(2, Report.GetPageNumber(Id, 2));

            // Two InitReport calls need two DoneReport calls: the files survive the first and are
            // deleted by the second. After that the Id is unknown and the page count reads -1.
            Report.DoneReport(Id);
            Assert.True(File.Exists(Files[0]));
            Report.DoneReport(Id);
            Assert.False(File.Exists(Files[0]));
            Assert.False(File.Exists(Files[2]));
            Assert.Equal(-1, Report.GetPageCount(Id));

            // Opening again after the report is done takes fresh pages. Free deletes those new
            // files.
            Report.InitReport();
            Assert.Equal(2, Creator.View.Taken);
            Report.Free();
            Assert.False(File.Exists(Creator.View.Files[0]));
        }
    }
}
