using System;
using System.IO;
using Borland.Delphi;
using Borland.Vcl;
using ReportTypesUnit;

namespace PdfGeneratorUnit
{
    /// <summary>
    /// The base of the PDF generators: the report generator manager's renderer that exports the reports it is handed
    /// into one PDF file. StartPrintJob opens the file (false: it could not), ExportReport draws each page of a report
    /// as an image and adds it as a page of the PDF (bookmarked by the report's name on its first page; a page a placeholder
    /// report holds for an external PDF gets a note naming that file), EndPrintJob closes the file (the external PDFs put in
    /// place of their placeholder pages when notes were used) and ends the manager's export (EndExportJob). A generator on a
    /// PDF library writes the pages, bookmarks, annotations and attachments (the abstract members).
    /// </summary>
    [TUnitName("PdfGeneratorUnit")]
    public abstract class TPdfGenerator : ReportGeneratorManagerUnit.IReportRenderer, IDisposable
    {
        /// <summary>How the manager prints: on the printer, or through Adobe's PDF printing (whose output a PDF page scales).</summary>
        public enum PrintingMethod
        {
            pmPrinter,
            pmAdobe
        }

        /// <summary>The printing methods under their other names.</summary>
        public static class ep
        {
            public static readonly PrintingMethod tj = PrintingMethod.pmAdobe;
        }

        /// <summary>The resolution pages are drawn at for the PDF, in dots per inch.</summary>
        public const int cPageDpi = 150;

        /// <summary>The title of the note on a placeholder page; its text is the external PDF file that takes the page's place.</summary>
        public const string cExternalPdfAnnotationTitle = "ExternalPdf";

        internal ReportGeneratorManagerUnit.TReportGeneratorManager FManager;
        internal TPdfExportOptions FExportOptions;
        internal int FCountedPageNo;
        internal bool FAnnotationUsed;
        protected internal bool Disposed_;

        protected TPdfGenerator(ReportGeneratorManagerUnit.TReportGeneratorManager Manager)
        {
            FManager = Manager;
            FExportOptions = new TPdfExportOptions(null, null);
        }

        public TPdfExportOptions ExportOptions
        {
            get { return FExportOptions; }
        }

        /// <summary>The settings of the export under way (nil between jobs).</summary>
        public PdfExportSettingsUnit.TPdfExportSettings ExportSettings
        {
            get { return FExportOptions.ExportSettings; }
        }

        public abstract bool StartPrintJob();

        public abstract bool EndPrintJob();

        protected internal abstract void SetAnnotation(string Title, string Data);

        protected internal abstract void AddPage(string WmfFile, bool PagePortrait, string OutlinePath, TEmfSize EmfSize);

        protected internal abstract bool IsPdfDocumentAssigned();

        protected internal abstract bool IsPdfDocumentPrinting();

        protected internal abstract void AddAttachment(string Caption, string FilePath, string MimeType, bool IsLink, string Url, string OutlinePath);

        /// <summary>A generator's own drawing of a page before it is added (AddOutlineFlag: the page is to get its bookmark).</summary>
        public abstract void DoRenderPage(TPaperSize ReportPageSize, TPageMarginsMM ReportMarginsMM, TPrinterOrientation ReportPageOrientation, IRendableReportData Report, string PageSequenceId, int SerialPageNo, ref bool AddOutlineFlag);

        /// <summary>Adds the report's pages to the PDF of the job under way.</summary>
        public void ExportReport(IRendableReportData Report)
        {
            RendableReportUnit.TRendableReport RendableReport = Report.GetAsObject() as RendableReportUnit.TRendableReport;
            string PageSequenceId = Report.InitReport();
            try
            {
                Report.InitPageSequence(ref PageSequenceId, "", false);
                int Count = Report.GetPageCount(PageSequenceId);
                for (int I = 0; I < Count; I++)
                {
                    TPrinterOrientation Orientation = Report.GetPageOrientation(PageSequenceId, I);
                    bool AddOutline = I == 0 && FExportOptions.ExportWithIndex;
                    DoRenderPage(Report.GetPageSize(PageSequenceId, I), Report.GetPageMargins(PageSequenceId, I), Orientation, Report, PageSequenceId, FCountedPageNo, ref AddOutline);
                    TEmfSize Size;
                    Size.Dpi = cPageDpi;
                    string PageFile = Path.GetTempFileName();
                    try
                    {
                        using (TCanvas Canvas = FManager.RenderPage(Report, PageSequenceId, I, cPageDpi))
                        {
                            Size.Width = Canvas.FBitmap.Width;
                            Size.Height = Canvas.FBitmap.Height;
                            Canvas.FBitmap.Save(PageFile, System.Drawing.Imaging.ImageFormat.Png);
                        }
                        AddPage(PageFile, Orientation == TPrinterOrientation.poPortrait, AddOutline ? Report.GetReportName() : "", Size);
                        if (RendableReport != null)
                            foreach (RendableReportUnit.TRendableReport.TExternalDocumentList.TExternalDocumentObj ExternalDocument in RendableReport.FExternalDocuments)
                                if (ExternalDocument.PageNo == I + 1 && (ExternalDocument.PageSequenceId == "" || ExternalDocument.PageSequenceId == PageSequenceId))
                                {
                                    SetAnnotation(cExternalPdfAnnotationTitle, ExternalDocument.ExternalPdfFileName);
                                    FAnnotationUsed = true;
                                }
                    }
                    finally
                    {
                        File.Delete(PageFile);
                    }
                    FCountedPageNo++;
                }
            }
            finally
            {
                Report.DoneReport(PageSequenceId);
            }
        }

        /// <summary>Ends the manager's export with this generator.</summary>
        public void EndExportJob()
        {
            FManager.EndExporting(this);
        }

        public object GetAsObject()
        {
            return this;
        }

        public virtual void Dispose()
        {
            Disposed_ = true;
        }

        public void Free()
        {
            Dispose();
        }
    }
}
