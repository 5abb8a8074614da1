/*
 * Runs a DevExpress-backed PDF merge on one file and reports success as an empty error message.
 */
namespace CyveviaHelpers
{
    public class MergeExternalPdfImplementation : ExecuteExternalUnit.IMergeExternalPdf
    {
        public bool MergePdf(string FileName, out string ErrorMsg)
        {
            // FileName is passed as both constructor arguments.
            PdfExtDoc.MergePdf lPdfMerger = new PdfExtDoc.DevExpressPdfMerger(FileName, FileName);
            lPdfMerger.Execute();
            ErrorMsg = lPdfMerger.ErrMsg;
            return ErrorMsg.Length == 0;
        }
    }
}
