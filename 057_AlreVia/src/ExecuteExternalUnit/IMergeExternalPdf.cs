namespace ExecuteExternalUnit
{
    /// <summary>
    /// Merges the external documents into a PDF file in place; the program hands in its
    /// implementation at start (053's MergeExternalPdfImplementation). ErrorMsg is empty on success.
    /// </summary>
    [Borland.Delphi.TUnitName("ExecuteExternalUnit")]
    public interface IMergeExternalPdf
    {
        bool MergePdf(string FileName, out string ErrorMsg);
    }
}
