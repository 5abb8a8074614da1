/*
 * Drives the spin edit through its up and down buttons, focus changes, resizing and direct Value
 * and Text assignment, and checks that the value is clamped into MinValue..MaxValue. Each test
 * makes its controls with no owner and frees them in finally.
 */
using CyveviaSpinUnit;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>The spin edit (052): its buttons step the value, kept inside MinValue..MaxValue.</summary>
    public class CyveviaSpinTests
    {
        [Fact]
        public void ButtonsStepTheValueWithinTheLimits()
        {
            TCyveviaSpinEdit Spin = new TCyveviaSpinEdit(null);
            try
            {
                Spin.MinValue = 0;
                Spin.MaxValue = 3;
                Spin.Increment = 2;
                Spin.Button.UpButton.Click();
                Assert.Equal("2", Spin.Text);
                // From 2 the next step would reach 4, which is clamped to MaxValue 3; going down
                // then gives 1, and 1 - 2 = -1 is clamped to MinValue 0.
                Spin.Button.UpButton.Click();
                Assert.Equal(3, Spin.Value);
                Spin.Button.DownButton.Click();
                Spin.Button.DownButton.Click();
                Assert.Equal(0, Spin.Value);
            }
            finally
            {
                Spin.Free();
            }
        }

        [Fact]
        public void LeavingTheEditPutsTypedTextBackInRange()
        {
            TCyveviaSpinEdit Spin = new TCyveviaSpinEdit(null);
            TCyveviaSpinEdit Other = new TCyveviaSpinEdit(null);
            try
            {
                Spin.MinValue = 1;
                Spin.MaxValue = 9;
                Spin.SetFocus();
                Spin.Text = "50";
                // Moving focus to the other spin edit makes Spin lose focus, and only then is the
                // typed 50 put back into range as 9.
                Other.SetFocus();
                Assert.Equal("9", Spin.Text);
            }
            finally
            {
                Spin.Free();
                Other.Free();
            }
        }

        [Fact]
        public void ResizingKeepsTheMinimumHeightAndTheButtonInside()
        {
            TCyveviaSpinEdit Spin = new TCyveviaSpinEdit(null);
            try
            {
                // Reading Handle makes the window exist before the bounds change.
                System.IntPtr Handle = Spin.Handle;
                Spin.SetBounds(0, 0, 100, 30);
                Assert.Equal(30, Spin.Height);
                // The expected Left is the width 100 less 15 and 5, which is 80; the button height
                // is the edit height 30 less 5, which is 25.
                Assert.Equal(100 - 15 - 5, Spin.Button.Left);
                Assert.Equal(30 - 5, Spin.Button.Height);
                Spin.Height = 5;
                // A height of 5 is raised to some minimum, and the button still follows the new
                // height less 5.
                Assert.True(Spin.Height > 5);
                Assert.Equal(Spin.Height - 5, Spin.Button.Height);
            }
            finally
            {
                Spin.Free();
            }
        }

        [Fact]
        public void ValueRules()
        {
            TCyveviaSpinEdit Spin = new TCyveviaSpinEdit(null);
            try
            {
                // Equal limits mean no limits.
                Spin.Value = -500;
                Assert.Equal("-500", Spin.Text);
                Spin.MinValue = 5;
                Spin.MaxValue = 9;
                // With limits 5..9 set, assigning 50 stores 9.
                Spin.Value = 50;
                Assert.Equal("9", Spin.Text);
                // Text that is no number reads as MinValue.
                Spin.Text = "abc";
                Assert.Equal(5, Spin.Value);
                // Read-only: the buttons leave the value alone.
                Spin.Value = 7;
                Spin.ReadOnly = true;
                Spin.Button.UpButton.Click();
                Assert.Equal(7, Spin.Value);
            }
            finally
            {
                Spin.Free();
            }
        }
    }
}
