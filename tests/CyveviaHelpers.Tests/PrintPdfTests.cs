/*
 * Checks the PDF printer as the container resolves it. The implementation is registered against
 * IPrintOutPdf and resolved. Printing a path that does not exist must then return false, with an
 * error message that names the file.
 */
using System.IO;
using CyveviaHelpers;
using DelphiUnityUnit;
using PrintOutPdfUnit;
using Xunit;

namespace CyveviaHelpers.Tests
{
    public class PrintPdfTests
    {
        // Registered as the audit program's start does; the report form resolves it and prints through it.
        private static IPrintOutPdf Resolve()
        {
            TDelphiUnity.GetInstance().RegisterType(typeof(IPrintOutPdf), typeof(PrintPdfImplementation));
            return (IPrintOutPdf)TDelphiUnity.GetInstance().Resolve(typeof(IPrintOutPdf));
        }

        [Fact]
        public void PrintPdf_fails_with_the_printers_message_for_a_file_that_is_not_there()
        {
            // The random name is never created, so the file is certain to be absent.
            string fileName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pdf");
            string errorMsg;

            Assert.False(Resolve().PrintPdf(fileName, out errorMsg));
            Assert.Contains(fileName, errorMsg);
        }
    }
}
