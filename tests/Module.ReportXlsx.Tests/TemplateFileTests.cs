/*
 * Encrypts a template's JSON with one key and checks that the text is hidden, comes back whole
 * with the same key, and does not come back with another key.
 */
using System.Security.Cryptography;
using Xunit;

namespace Module.ReportXlsx.Tests
{
    /// <summary>Report templates are exported encrypted and read back on import (ReportTreeComponentEx).</summary>
    public class TemplateFileTests
    {
        [Fact]
        public void ExportedTemplateText_ComesBackOnImport_OnlyWithTheSameKey()
        {
            var json = "[{\"Name\":\"工程量清单\",\"IsReport\":true}]";

            var file = ZALRIZA.Crypto.AesEncrypt(json, "key-1");

            Assert.DoesNotContain("工程量清单", file);
            Assert.Equal(json, ZALRIZA.Crypto.AesDecrypt(file, "key-1"));
            string other;
            // A wrong key may throw or may return other text; both count as not getting the
            // template back.
            try { other = ZALRIZA.Crypto.AesDecrypt(file, "key-2"); }
            catch (CryptographicException) { other = null; }
            Assert.NotEqual(json, other);
        }
    }
}
