namespace NewYearDocumentationPdfUnit
{
    /// <summary>
    /// What the user chose to keep of the old year before a new financial year: a PDF of the documentation, and one with
    /// the external documents. arYesSubAskResultCancel: the user went on (locking the file) and cancelled the question of the
    /// PDFs, so none is made.
    /// </summary>
    [System.Flags]
    [Borland.Delphi.TUnitName("NewYearDocumentationPdfUnit")]
    public enum TAskResultNewYearDocumentationPdf
    {
        arYesSubAskResultCancel = 0,
        nydoPdf = 1,
        nydoPdfWithExtDoc = 2
    }
}
