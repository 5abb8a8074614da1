/*
 * Contract for report writers that output either a whole book or a printable with given page
 * settings.
 */
using System.Drawing.Printing;

namespace Cyvevia.Engines.ReportCompiler.AjReport
{
    public interface AjOutputerInterface
    {
        bool splitReportBeforeOutput();
        void outputReport(AjBook book);
        void outputReport(AjPrintable printable, PageSettings pageFormat);
    }
}
