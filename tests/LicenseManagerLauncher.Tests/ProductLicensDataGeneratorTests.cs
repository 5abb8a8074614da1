/*
 * Builds the generator from command-line style arguments, runs it and parses the result file it
 * writes. The file is deleted afterwards whether or not the assertions pass.
 */
using System.IO;
using System.Xml;
using Cyvevia.Utils.Licence.LicenceManagerLauncher;
using Xunit;

namespace LicenseManagerLauncher.Tests
{
    public class ProductLicensDataGeneratorTests
    {
        // What App.OnStartup does for "-getLicenseInformation:<file> ...": with no licence
        // certificate the result file says the product is not activated and lists nothing else.
        [Theory]
        [InlineData("99999,99722,11", null, null)]
        [InlineData("-ci en-GB", "-productNumbers:99999,88888", "-moduleNumbers:99722,11")]
        public void GenerateLicenseData_WithoutCertificate_WritesNotActivated(string a1, string a2, string a3)
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            // The first case passes the output flag plus a bare comma list; the second passes a
            // culture flag and explicit product and module flags.
            string[] args = a2 == null
                ? new[] { "-getLicenseInformation:" + file, a1 }
                : new[] { "-getLicenseInformation:" + file, a1, a2, a3 };
            try
            {
                var pldg = new ProductLicensDataGenerator(args);

                Assert.True(pldg.GenerateLicenseData());

                var doc = new XmlDocument();
                doc.Load(file);
                Assert.Equal("productLicenseData", doc.DocumentElement.Name);
                // The flag is written as the .NET text of false, and the comparison with "False"
                // is case-sensitive.
                Assert.Equal("False", doc.DocumentElement.GetAttribute("activated"));
                Assert.False(doc.DocumentElement.HasAttribute("customerNumber"));
                // There are no children and no customerNumber: nothing beyond the activation flag
                // is reported.
                Assert.False(doc.DocumentElement.HasChildNodes);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
