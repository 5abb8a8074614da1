/*
 * Tests that options saved as a string load back unchanged, including a description holding a line
 * break, '=' and '&', and that loading keeps any values the string does not set.
 */
using RemFileOptionsUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class RemFileOptionsUnitTests
    {
        [Fact]
        public void Options_SavedAsString_ReadBackTheSame()
        {
            TRemFileOptions Options = new TRemFileOptions();
            Options.ClearSigning = true;
            Options.ClearInherentRisk_IfSR = true;
            Options.Description = "Mall 2024\r\nrisk=rensad & klar";

            TRemFileOptions Read = new TRemFileOptions();
            Read.LoadFromString(Options.GetAsStringValue());

            Assert.True(Read.ClearSigning);
            Assert.True(Read.ClearInherentRisk_IfSR);
            Assert.False(Read.ClearInherentRisk_IfNotSR);
            Assert.False(Read.ClearAttachments);
            Assert.Equal(Options.Description, Read.Description);
        }

        [Fact]
        public void Options_FromAnEmptyOrPartialString_KeepTheirValues()
        {
            TRemFileOptions Options = new TRemFileOptions();
            Options.LoadFromString("");
            Assert.False(Options.ClearToPm);
            Assert.Equal("", Options.Description);

            Options.ClearCheckList = true;
            // Sets only ClearToPm; the line without '=' is skipped, and ClearCheckList keeps the
            // value set before the load.
            Options.LoadFromString("ClearToPm=1\r\nnonsense\r\n");
            Assert.True(Options.ClearToPm);
            Assert.True(Options.ClearCheckList);
        }
    }
}
