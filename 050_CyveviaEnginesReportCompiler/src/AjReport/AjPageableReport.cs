/*
 * Declares the printing contracts: objects that measure their height, split vertically at a height
 * and print at a position, and printables that print a page by index and report whether it exists.
 */
using System.Drawing;
using System.Drawing.Printing;

namespace Cyvevia.Engines.ReportCompiler.AjReport
{
    public interface AjPrintObjectInterface
    {

        double getHeightDpi(Graphics g, double LeftCm, double widthCm, int page, int noOfPages);

        bool canSplitVert(double heightDpi);

        AjPrintObjectInterface splitVert(double heightDpi);

        bool getKeepWithNext();

        double printToReport(Graphics g, double LeftCm, double topDpi, double widthCm, int page, int noOfPages);
    }

    public enum AjPrintableConstants
    {
        /// <summary>
        /// Zero means the page exists; the HTML outputer keeps printing while print returns zero.
        /// </summary>
        PAGE_EXISTS = 0,
        NO_SUCH_PAGE = 1
    }

    public interface AjPrintable
    {
        AjPrintableConstants print(Graphics graphics, PageSettings pageFormat, int pageIndex);
    }
}
