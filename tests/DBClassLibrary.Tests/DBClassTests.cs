/*
 * Creates an empty database file through DBClass, compacts it into a second file and checks that
 * both exist. Everything happens inside a temporary directory that is removed in finally.
 */
using System.IO;
using DBClassLibrary;
using Xunit;

namespace DBClassLibrary.Tests
{
    public class DBClassTests
    {
        [Fact]
        public void CreateThenCompact_WritesBothFiles()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                string source = Path.Combine(dir, "a.mdb");
                string dest = Path.Combine(dir, "b.mdb");
                string prompt = "Prompt=" + DBClass.ADODB_ConnectPromptEnum_adPromptNever() + ";";

                DBClass.CreateDatabase("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + source + ";" + prompt);
                DBClass.CompactDatabase("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + source + ";",
                    "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dest + ";");

                Assert.True(File.Exists(source));
                Assert.True(File.Exists(dest));
                // Pins the text DBClass gives for the never-prompt value, so the connection string
                // above carried Prompt=4.
                Assert.Equal("Prompt=4;", prompt);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
