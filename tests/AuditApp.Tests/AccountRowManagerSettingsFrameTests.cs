/*
 * Checks that the settings frame's label and labeled line ignore a height request below a minimum,
 * while still taking the new position and width.
 */
using Xunit;

namespace AuditApp.Tests
{
    public class AccountRowManagerSettingsFrameTests
    {
        [Fact]
        public void SettingsLabelsAndLinesKeepTheirHeightWhenAskedBelowTheirMinimum()
        {
            AccountRowManagerSettingsFrameUnit.TLabel Label = new AccountRowManagerSettingsFrameUnit.TLabel(null);
            Label.SetBounds(0, 0, 80, 20);
            // Height 12 is refused and 20 kept, while left, top and width change. Height 13 is
            // accepted.
            Label.SetBounds(5, 6, 90, 12);
            Assert.Equal(new[] { 5, 6, 90, 20 }, new[] { Label.Left, Label.Top, Label.Width, Label.Height });
            Label.SetBounds(5, 6, 90, 13);
            Assert.Equal(13, Label.Height);

            AccountRowManagerSettingsFrameUnit.TLabeledLine Line = new AccountRowManagerSettingsFrameUnit.TLabeledLine(null);
            Line.SetBounds(0, 0, 80, 30);
            // Through the Height property the line refuses 13, keeping 30, but accepts 14.
            Line.Height = 13;
            Assert.Equal(30, Line.Height);
            Line.Height = 14;
            Assert.Equal(14, Line.Height);
        }
    }
}
