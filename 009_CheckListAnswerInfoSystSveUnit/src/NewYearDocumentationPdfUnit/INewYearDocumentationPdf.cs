namespace NewYearDocumentationPdfUnit
{
    /// <summary>
    /// The dialog of the new-year documentation PDF, as the program hands it in at start.
    /// </summary>
    [Borland.Delphi.TUnitName("NewYearDocumentationPdfUnit")]
    public interface INewYearDocumentationPdf
    {
    }

    public partial class TNewYearDocumentationPdf
    {
        private static INewYearDocumentationPdf FInterface;

        /// <summary>Sets the program's dialog (App.OnStartup).</summary>
        public static void SetInterface(INewYearDocumentationPdf AInterface)
        {
            FInterface = AInterface;
        }
    }
}
