/*
 * Presents a PDF file as a renderable report: the Debenu PDF library instance in FViewPrintQP
 * loads the file, answers page count and orientation queries and draws pages onto a VCL canvas.
 * The constructor picks the DLL by process bitness, unlocks the library and loads the file, and
 * Dispose frees the instance. RenderPage locks the canvas and saves the device context.
 * InternalRenderPage then sets an anisotropic mapping scaled from the device resolution, lets the
 * library draw, and puts each mapping value back. Page size, margins and numbering are fixed or
 * passed through rather than read from the file.
 */
using System;
using Borland.Vcl;
using Borland.Delphi;
using DebenuPDFLibraryDLL1511;
using Windows = Borland.Vcl.Units.Windows;

namespace PdfReportUnit
{
    [Borland.Delphi.TUnitNameAttribute("PdfReportUnit")]
    public class TPdfReport : RendableReportUnit.TRendableReport
    {
        internal PDFLibrary FViewPrintQP;

        /// <summary>
        /// Static so it can be called in the base-constructor argument list, before the instance
        /// exists; each call creates a new TDataProvider.
        /// </summary>
        internal static DataProviderInterfaceUnit.IDataProvider GetDummyProvider()
        {
            DataProviderInterfaceUnit.IDataProvider Result = new DataProviderUnit.TDataProvider();
            return Result;
        }
        internal void InternalRenderPage(string PageSequenceId, int PageIndex, TCanvas Canvas, int ZoomScale)
        {

            // LOGPIXELSX and LOGPIXELSY give pixels per logical inch, not per 10 mm. The larger of
            // the two serves as the one resolution for the mapping and the render, e.g. 600 for a
            // 600x300 printer.
            var fMaxPixelsPer10mm = Math.Max(Windows.GetDeviceCaps(Canvas.Handle, Windows.LOGPIXELSX), Windows.GetDeviceCaps(Canvas.Handle, Windows.LOGPIXELSY));
            var ZoomFactor = 1.0;
            // Only the Adobe printing method or an export takes the scale from desktop over
            // logical vertical resolution, e.g. 1080 / 720 = 1.5; otherwise it stays 1.0.
            if (GetReportGeneratorManager().IsPrintingRenderer(PdfGeneratorUnit.TPdfGenerator.PrintingMethod.pmAdobe) || GetReportGeneratorManager().IsExportingMethod())
            {
                var LogicalDpi = Windows.GetDeviceCaps(Canvas.Handle, Windows.VERTRES);
                var ViewDpi = Windows.GetDeviceCaps(Canvas.Handle, Windows.DESKTOPVERTRES);
                ZoomFactor = (double)ViewDpi / (double)LogicalDpi;
            }
            // PHYSICALOFFSETX/Y are the distance from the paper edge to the printable area in
            // device units, zero on a screen. Subtracting them from the viewport origin below puts
            // page coordinate zero at the paper corner.
            var FWidth = Windows.GetDeviceCaps(Canvas.Handle, Windows.PHYSICALOFFSETX);
            var FHeight = Windows.GetDeviceCaps(Canvas.Handle, Windows.PHYSICALOFFSETY);
            var xWidth = FWidth;
            var xHeight = FHeight;
            var OldMapMode = Windows.SetMapMode(Canvas.Handle, Windows.MM_ANISOTROPIC);
            Windows.GetWindowOrgEx(Canvas.Handle, out Borland.Vcl.TPoint WindowOrgEx);
            Windows.GetViewportOrgEx(Canvas.Handle, out Borland.Vcl.TPoint ViewportOrgEx);
            Windows.GetWindowExtEx(Canvas.Handle, out Borland.Vcl.TSize WindowExtEx);
            Windows.GetViewportExtEx(Canvas.Handle, out Borland.Vcl.TSize ViewportExtEx);
            // A window extent of fMaxPixelsPer10mm against a viewport extent of that value times
            // ZoomFactor makes one logical unit span ZoomFactor device units, e.g. 96 against 144
            // gives 1.5.
            Windows.SetWindowExtEx(Canvas.Handle, fMaxPixelsPer10mm, fMaxPixelsPer10mm, IntPtr.Zero);
            Windows.SetViewportExtEx(Canvas.Handle, checked((int)Math.Round((fMaxPixelsPer10mm * ZoomFactor))), checked((int)Math.Round((fMaxPixelsPer10mm * ZoomFactor))), IntPtr.Zero);
            // The viewport origin X is turned into millimetres, and past 210 mm the origin becomes
            // 210 mm in pixels less the offset. E.g. at 300 px an X of 2600 is about 220 mm, so X
            // = round(210 * 300 / 25.4) = 2480 minus xWidth. SetViewportOrgEx writes the previous
            // origin into ViewportOrgEx, which the restore below uses.
            if ((double)ViewportOrgEx.X * 25.4 / fMaxPixelsPer10mm > 210)
            {
                Windows.SetViewportOrgEx(Canvas.Handle, checked((int)Math.Round((210 * fMaxPixelsPer10mm) / 25.4)) - xWidth, -xHeight, out ViewportOrgEx);
            }
            else
            {
                Windows.SetViewportOrgEx(Canvas.Handle, -xWidth, -xHeight, out ViewportOrgEx);
            }
            // The inner SaveDC/RestoreDC undoes any state the library leaves on the context before
            // the saved mapping values are set back.
            var handle = Windows.SaveDC(Canvas.Handle);
            // The library renders at fMaxPixelsPer10mm, the same value as the window extent, so
            // its output is scaled by ZoomFactor.
            FViewPrintQP.RenderPageToDC(fMaxPixelsPer10mm, PageIndex, Canvas.Handle);
            Windows.RestoreDC(Canvas.Handle, handle);
            // Extents are restored while the mode is still anisotropic, because GDI ignores extent
            // changes in other mapping modes; the map mode goes back last.
            Windows.SetWindowOrgEx(Canvas.Handle, WindowOrgEx.X, WindowOrgEx.Y, IntPtr.Zero);
            Windows.SetViewportOrgEx(Canvas.Handle, ViewportOrgEx.X, ViewportOrgEx.Y, IntPtr.Zero);
            Windows.SetWindowExtEx(Canvas.Handle, WindowExtEx.cx, WindowExtEx.cy, IntPtr.Zero);
            Windows.SetViewportExtEx(Canvas.Handle, ViewportExtEx.cx, ViewportExtEx.cy, IntPtr.Zero);
            Windows.SetMapMode(Canvas.Handle, OldMapMode);
        }

        protected internal override ReportTypesUnit.IRendableReportData GetAsInterface()
        {
            ReportTypesUnit.IRendableReportData Result = this;
            return Result;
        }

        /// <summary>
        /// This is a hard cast: a manager of another type throws InvalidCastException, while null
        /// passes through as null.
        /// </summary>
        protected internal ReportGeneratorManagerUnit.TReportGeneratorManager GetReportGeneratorManager()
        {
            var Result = (ReportGeneratorManagerUnit.TReportGeneratorManager)FReportGeneratorManager;
            return Result;
        }

        /// <summary>
        /// If the unlock key is rejected, the error is not reported: the instance still exists, and
        /// later page queries work on whatever the library holds. A file that fails to load once the
        /// library is unlocked raises an exception.
        /// </summary>
        public TPdfReport(ReportGeneratorManagerUnit.TReportGeneratorManager ReportGeneratorManager, string FileName) : base(ReportGeneratorManager, GetDummyProvider())
        {
            if (IntPtr.Size == 8)
            {
                FViewPrintQP = new PDFLibrary("DebenuPDFLibrary64DLL1511.dll");
            }
            else
            {
                FViewPrintQP = new PDFLibrary("DebenuPDFLibraryDLL1511.dll");
            }
            var lResult = FViewPrintQP.UnlockKey(PdfGeneratorUnit.TDebenuPdfGenerator.UnlockKey);
            if (lResult == 1)
            {
                // A return of 1 counts as success for both unlock and load; the file is opened
                // with an empty password.
                lResult = FViewPrintQP.LoadFromFile(FileName, "");
                if (lResult != 1)
                {
                    // The caller gets no instance to dispose, so the library is freed here.
                    TObjectHelper.Free(FViewPrintQP);
                    throw new Exception("Can not load PDF file " + FileName);
                }
            }
        }

        public override void Dispose()
        {
            // Disposed_ makes repeated calls do nothing; the library instance is freed before the
            // base class is disposed.
            if (!Disposed_)
            {
                TObjectHelper.Free(FViewPrintQP);
                base.Dispose();
                Disposed_ = true;
            }
        }
        public override string InitReport()
        {
            var Result = base.InitReport();
            return Result;
        }
        public override void DoneReport(string PageSequenceId)
        {
            base.DoneReport(PageSequenceId);
        }
        public override void RenderPage(string PageSequenceId, int PageIndex, TCanvas Canvas, int ZoomState)
        {
            // The outer SaveDC/RestoreDC in finally returns the context to its prior state even if
            // rendering throws partway through its mapping changes.
            Canvas.Lock();
            var SavedDC = Windows.SaveDC(Canvas.Handle);
            try
            {
                InternalRenderPage(PageSequenceId, PageIndex, Canvas, ZoomState);
            }
            finally
            {
                Windows.RestoreDC(Canvas.Handle, SavedDC);
                Canvas.Unlock();
            }
        }
        public override int GetReportDpi()
        {
            var Result = base.GetReportDpi();
            return Result;
        }
        public override int GetPageCount(string PageSequenceId)
        {
            int Result;
            if ((FViewPrintQP != null))
            {
                Result = FViewPrintQP.PageCount();
            }
            else
            {
                Result = 0;
            }
            return Result;
        }
        public override ReportTypesUnit.TPaperSize GetPageSize(string PageSequenceId, int PageIndex)
        {
            // Every page reports A4, whatever the size of the PDF page.
            var Result = ReportTypesUnit.TPaperSize.psA4;
            return Result;
        }
        public override ReportTypesUnit.TPageMarginsMM GetPageMargins(string PageSequenceId, int PageIndex)
        {
            ReportTypesUnit.TPageMarginsMM Result;
            Result.Left = 25;
            Result.Top = 25;
            Result.Right = 25;
            Result.Bottom = 25;
            return Result;
        }
        public override TPrinterOrientation GetPageOrientation(string PageSequenceId, int PageIndex)
        {
            // PageHeight and PageWidth read the selected page, so the page is selected first, with
            // the index passed unchanged. A square page counts as landscape.
            FViewPrintQP.SelectPage(PageIndex);
            double H, W;
            H = FViewPrintQP.PageHeight();
            W = FViewPrintQP.PageWidth();
            TPrinterOrientation Result;
            if (H > W)
            {
                Result = TPrinterOrientation.poPortrait;
            }
            else
            {
                Result = TPrinterOrientation.poLandscape;
            }
            return Result;
        }
        public override int GetPageNumber(string PageSequenceId, int PageIndex)
        {
            var Result = PageIndex;
            return Result;
        }
        public override object GetAsObject()
        {
            object Result = this;
            return Result;
        }
    }
}
