using System;
using Borland.Vcl;
using ReportTypesUnit;

namespace ReportGeneratorManagerUnit
{
    /// <summary>Pages of a report already laid out (a page sequence shown in a preview): drawn for the screen or printed.</summary>
    public partial class TReportGeneratorManager
    {
        /// <summary>The page drawn at the screen's resolution (96 dpi) on a white sheet of the paper's size.</summary>
        public TCanvas RenderPreviewPage(IRendableReportData Report, string PageSequenceId, int PageIndex)
        {
            return RenderPage(Report, PageSequenceId, PageIndex, 96);
        }

        /// <summary>The page drawn at Dpi on a white sheet of the paper's size, turned as the page is.</summary>
        public TCanvas RenderPage(IRendableReportData Report, string PageSequenceId, int PageIndex, int Dpi)
        {
            bool Portrait = Report.GetPageOrientation(PageSequenceId, PageIndex) == TPrinterOrientation.poPortrait;
            int Width = (int)Math.Round((Portrait ? FPrinterDevice.PaperWidthMM : FPrinterDevice.PaperHeightMM) * Dpi / 25.4);
            int Height = (int)Math.Round((Portrait ? FPrinterDevice.PaperHeightMM : FPrinterDevice.PaperWidthMM) * Dpi / 25.4);
            TCanvas Canvas = new TCanvas(Width, Height);
            Canvas.Brush.Color = TColor.clWhite;
            Canvas.FillRect(new TRect(0, 0, Width, Height));
            Report.RenderPage(PageSequenceId, PageIndex, Canvas, 100);
            return Canvas;
        }

        /// <summary>Prints the pages FirstPage..LastPage (indexes) of the laid-out sequence as one print job.</summary>
        public void PrintPages(IRendableReportData Report, string PageSequenceId, int FirstPage, int LastPage)
        {
            TPrinter Printer = FPrinterDevice.Printer;
            Printer.Title = Report.GetReportName();
            Printer.BeginDoc();
            try
            {
                for (int I = FirstPage; I <= LastPage; I++)
                {
                    if (I > FirstPage)
                        Printer.NewPage();
                    Report.RenderPage(PageSequenceId, I, Printer.Canvas, 100);
                }
                Printer.EndDoc();
            }
            catch
            {
                Printer.Abort();
                throw;
            }
        }
    }
}
