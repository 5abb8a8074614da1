/*
 * Checks that strings from two resource classes load from the assembly and hold text.
 */
using Xunit;

namespace AuditApp.Tests
{
    public class ResourcesTests
    {
        [Fact]
        public void DesignerClassesFindTheirStringsInTheAssembly()
        {
            // A missing .resources throws MissingManifestResourceException on the first string.
            Assert.False(string.IsNullOrEmpty(AuditAppRes.Properties.Resources.SignatureFrame_NoPosInAssignment));
            // Two different keys give two different texts.
            Assert.NotEqual(AuditAppRes.Properties.Resources.InherentRiskDlg_Severity_Low, AuditAppRes.Properties.Resources.InherentRiskDlg_Severity_High);
            Assert.False(string.IsNullOrEmpty(AccountsManagerUIResources.Properties.Resources.Report_Account));
        }
    }
}
