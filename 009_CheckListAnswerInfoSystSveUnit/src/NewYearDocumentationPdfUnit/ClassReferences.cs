/*
 * Holds the shared class reference of the new-year documentation PDF dialog.
 */
namespace NewYearDocumentationPdfUnit
{
    public partial class TNewYearDocumentationPdf
    {
        public partial class MetaTNewYearDocumentationPdf
        {
            public static MetaTNewYearDocumentationPdf Instance;
        }
    }
}
