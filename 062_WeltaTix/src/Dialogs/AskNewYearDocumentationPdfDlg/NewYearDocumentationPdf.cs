namespace WeltaTix.Dialogs.AskNewYearDocumentationPdfDlg
{
    /// <summary>
    /// The program's new-year documentation PDF dialog, handed to TNewYearDocumentationPdf at start.
    /// </summary>
    public class NewYearDocumentationPdf : NewYearDocumentationPdfUnit.INewYearDocumentationPdf
    {
    }
}
