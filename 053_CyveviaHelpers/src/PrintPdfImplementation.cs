/*
 * Prints a PDF file through a DevExpress-based wrapper, optionally on a named printer, and returns
 * true when no error message comes back.
 */
using PrintOutPdfUnit;

namespace CyveviaHelpers
{
    public class PrintPdfImplementation : IPrintOutPdf
    {
        public bool PrintPdf(string FileName, out string ErrorMsg, string PrinterName = "")
        {
            PdfExtDoc.DevExpressPrintPdf lPrintPdf = new PdfExtDoc.DevExpressPrintPdf(FileName, PrinterName);
            lPrintPdf.Execute();
            ErrorMsg = lPrintPdf.ErrMsg;
            // Any non-empty ErrMsg counts as failure.
            return ErrorMsg.Length == 0;
        }
    }
}
