/*
 * Presents a word processor model as a rendable report by rendering its pages into EMF files and
 * drawing those files. The first InitReport, while FPageCount is -1, builds a temporary view,
 * collects the page files and sets the count. Nested InitReport/DoneReport pairs are counted, and
 * the last DoneReport deletes the files and resets the count to -1. Every page is reported as A4
 * portrait with 25 mm margins.
 */
using System ;
using System.Collections.Generic ;
using System.ComponentModel ;

using Borland.Delphi ;
using Borland.Vcl ;
namespace WordProcessorReportUnit
{
    using Units;
    [TUnitName( "WordProcessorReportUnit" )]
    public partial class TWordProcessorReport : RendableReportUnit.TRendableReport
    {
        /// <summary>
        /// -1 means the pages are not rendered; GetPageCount returns the value unchanged.
        /// </summary>
        internal int FPageCount;
        /// <summary>
        /// One file path per page, where page n is stored at index n - 1.
        /// </summary>
        internal List<string> FEmfPageList;
        internal WordProcessorModelUnit.TWordProcessorModel FWordProcessorModel;
        /// <summary>
        /// Number of InitReport calls not yet matched by DoneReport.
        /// </summary>
        internal int FInitReportCounter;
        internal bool FIsDraft;
        /// <summary>
        /// Deletes every page file and drops the list. It does nothing once the list is null, so
        /// Destroy after the last DoneReport deletes nothing twice.
        /// </summary>
        internal void DeleteEmfFiles()
        {
            if ( this.FEmfPageList != null )
            {
                int c = 0;
                int e = this.FEmfPageList.Count - 1;
                int d = c;
                if ( e >= d )
                {
                    e = e + 1;
                    do
                    {
                        Borland.Vcl.Units.Windows.DeleteFile(this.FEmfPageList[d]);
                        d++;
                    }
                    while ( d != e );
                }
                this.FEmfPageList = null;
            }
        }
        protected internal override ReportTypesUnit.IRendableReportData GetAsInterface()
        {
            return this;
        }
        public override void Destroy()
        {
            if ( !this.Disposed_ )
            {
                this.DeleteEmfFiles();
                this.FWordProcessorModel = null;
                base.Destroy();
                this.Disposed_ = true;
            }
        }
        /// <summary>
        /// Renders only while FPageCount is -1 but counts every call. E.g. after two InitReport
        /// calls the counter is 2, so the first DoneReport keeps the files.
        /// </summary>
        public override string InitReport()
        {
            WordProcessorModelManagerUnit.TTempViewClass e;
            string b = base.InitReport();
            if ( this.FPageCount == -1 )
            {
                // Passes the report's IsDraft setting to the temporary view, which is freed even
                // if page rendering throws.
                e = new WordProcessorModelManagerUnit.TTempViewClass((WordProcessorModelManagerUnit.TWordProcessorModelManager) ( object ) this.FWordProcessorModel.ModelManager,this.FWordProcessorModel.Identifier, false, this.IsDraft);
                try
                {
                    this.FEmfPageList = e.HiddenView.GetWpPagesAsEmf();
                    if ( this.FEmfPageList != null )
                    {
                        this.FPageCount = this.FEmfPageList.Count;
                    }
                    else
                    {
                        // A null page list yields 0 pages.
                        this.FPageCount = 0;
                    }
                }
                finally
                {
                    e.Free();
                }
            }
            this.FInitReportCounter++;
            return b;
        }
        /// <summary>
        /// E.g. when the counter drops from 1 to 0, the files are deleted and FPageCount returns to
        /// -1, so the next InitReport renders again.
        /// </summary>
        public override void DoneReport(string PageSequenceId)
        {
            this.FInitReportCounter--;
            if ( this.FInitReportCounter == 0 )
            {
                this.DeleteEmfFiles();
                this.FPageCount = -1;
            }
            base.DoneReport(PageSequenceId);
        }
        /// <summary>
        /// PageIndex is 1-based, so page 1 loads FEmfPageList[0]. SaveDC/RestoreDC undo the
        /// viewport-origin change on the caller's canvas.
        /// </summary>
        public override void RenderPage(string PageSequenceId, int PageIndex, TCanvas Canvas, int ZoomState)
        {
            TMetafile f;
            int g = Borland.Vcl.Units.Windows.SaveDC(Canvas.Handle);
            try
            {
                f = new TMetafile();
                try
                {
                    f.LoadFromFile(this.FEmfPageList[PageIndex - 1]);
                    Borland.Vcl.Units.Windows.SetViewportOrgEx(Canvas.Handle, 0, 0, IntPtr.Zero);
                    Canvas.Draw(0, 0, f);
                }
                finally
                {
                    f.Free();
                }
            }
            finally
            {
                Borland.Vcl.Units.Windows.RestoreDC(Canvas.Handle,g);
            }
        }
        public override int GetReportDpi()
        {
            return 1440;
        }
        public override int GetPageCount(string PageSequenceId)
        {
            return this.FPageCount;
        }
        public override ReportTypesUnit.TPaperSize GetPageSize(string PageSequenceId, int PageIndex)
        {
            return ReportTypesUnit.TPaperSize.psA4;
        }
        public override ReportTypesUnit.TPageMarginsMM GetPageMargins(string PageSequenceId, int PageIndex)
        {
            ReportTypesUnit.TPageMarginsMM b = new ReportTypesUnit.TPageMarginsMM();
            b.Left = 25;
            b.Top = 25;
            b.Right = 25;
            b.Bottom = 25;
            return b;
        }
        public override TPrinterOrientation GetPageOrientation(string PageSequenceId, int PageIndex)
        {
            return TPrinterOrientation.poPortrait;
        }
        /// <summary>
        /// Page numbers equal the 1-based page index.
        /// </summary>
        public override int GetPageNumber(string PageSequenceId, int PageIndex)
        {
            return PageIndex;
        }
        public override object GetAsObject()
        {
            return this;
        }
        [Browsable( false )]
        public WordProcessorModelUnit.TWordProcessorModel WordProcessorModel { get { return this.FWordProcessorModel; } }
        
        [Browsable( false )]
        public bool IsDraft { get { return this.FIsDraft; }   set { this.FIsDraft = value; } }
        
    }
}
