namespace NewYearDocumentationPdfUnit
{
    /// <summary>
    /// What the user chose to keep of the old year before a new financial year: a PDF of the documentation, and one with
    /// the external documents.
    /// </summary>
    [System.Flags]
    [Borland.Delphi.TUnitName("NewYearDocumentationPdfUnit")]
    public enum TAskResultNewYearDocumentationPdf
    {
        nydoPdf = 1,
        nydoPdfWithExtDoc = 2
    }
}
