/*
 * Writes a report as HTML. Each resource name of the book is first registered as an image with the
 * wrapped print output. Pages are then printed one after another on a zero-margin A4 portrait
 * page, and the output is closed once the printable stops reporting a page.
 */
using System.Drawing.Printing;

namespace Cyvevia.Engines.ReportCompiler.AjReport
{
    public sealed class AjHtmlOutputer : AjOutputerInterface
    {
        AjHtmlPrintOutput output;

        public AjHtmlOutputer(string fileName, long wpDataId, bool highLight, int pageNoOffset)
        {
            output = new AjHtmlPrintOutput(fileName, wpDataId, highLight, pageNoOffset);
        }

        public bool splitReportBeforeOutput()
        {
            return false;
        }

        public void outputReport(AjBook book)
        {
            foreach (string name in book.ResourceNames)
            {
                output.AddImage(name);
            }
            // PaperSize uses hundredths of an inch, so 827 x 1169 is 8.27 x 11.69 inches, the A4
            // size.
            PageSettings page = new PageSettings { Margins = new Margins(0, 0, 0, 0), PaperSize = new PaperSize("A4", 827, 1169), Landscape = false };
            outputReport(book, page);
        }

        public void outputReport(AjPrintable printable, PageSettings pageFormat)
        {
            int p = 0;
            // p is the zero-based page index; for a three-page report, print returns zero for 0, 1
            // and 2, and the loop ends at p=3.
            while (printable.print(output.getPrintGraphics(), pageFormat, p) == 0)
                p++;
            output.ClosePrintGraphicsOutput();
        }
    }
}
