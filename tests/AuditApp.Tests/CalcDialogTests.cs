/*
 * Tests TCalcDialog. It feeds characters through FormKeyPress, clicks its buttons and sends key
 * codes to OnKeyUp and OnKeyDown. It then checks the result label and the tape list. The ShowDlg
 * tests run the dialog modally and play the user from an active-form-change handler. The other
 * tests create the form directly and Free it. Operations apply left to right, and a division by
 * zero stays an error until cleared.
 */
using System;
using Borland.Vcl;
using CalcDialogUnit;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>The calculator dialog (052), driven through its own keys and buttons.</summary>
    public class CalcDialogTests
    {
        static void Type(TCalcDialog Calc, string Keys)
        {
            foreach (char C in Keys)
            {
                // FormKeyPress takes the char by ref, and a foreach variable can't be passed by
                // ref, so it is copied first.
                char K = C;
                Calc.FormKeyPress(Calc, ref K);
            }
        }

        /// <summary>Runs ShowDlg; while it is shown, Act plays the user.</summary>
        static double ShowDlg(Action<TCalcDialog> Act, out bool UpdReq, out string Txt)
        {
            TNotifyEvent Handler = delegate
            {
                // Only the calculator form triggers Act. Other active-form changes are ignored.
                TCalcDialog Calc = Borland.Vcl.Units.Forms.Screen.ActiveForm as TCalcDialog;
                if (Calc != null)
                    Act(Calc);
            };
            Borland.Vcl.Units.Forms.Screen.OnActiveFormChange += Handler;
            try
            {
                // Both are ref arguments of ShowDlg and must be assigned before the call.
                UpdReq = false;
                Txt = null;
                return TCalcDialog.ShowDlg(ref UpdReq, ref Txt, true, false);
            }
            finally
            {
                // Removed in finally so that the handler can't reach dialogs shown by later tests.
                Borland.Vcl.Units.Forms.Screen.OnActiveFormChange -= Handler;
            }
        }

        [Fact]
        public void ShowDlgReturnsTheTransferredResult()
        {
            bool UpdReq;
            string Txt;
            double R = ShowDlg(Calc =>
            {
                // The buttons enter 12 + 30. Equal gives 42, and Transfer closes the dialog with
                // UpdReq true and "42" as text.
                Calc.OneButton.Click();
                Calc.TwoButton.Click();
                Calc.AddButton.Click();
                Calc.ThreeButton.Click();
                Calc.ZeroButton.Click();
                Calc.EqualButton.Click();
                Calc.TransferButton.Click();
            }, out UpdReq, out Txt);
            Assert.True(UpdReq);
            Assert.Equal("42", Txt);
            Assert.Equal(42d, R);
        }

        [Fact]
        public void EscapeCancelsTheDialog()
        {
            bool UpdReq;
            string Txt;
            double R = ShowDlg(Calc =>
            {
                Type(Calc, "7");
                // 0x1B is the Escape key code. Releasing it cancels: UpdReq false, empty text,
                // result 0 despite the typed 7.
                ushort Key = 0x1B;
                Calc.OnKeyUp(Calc, ref Key, 0);
            }, out UpdReq, out Txt);
            Assert.False(UpdReq);
            Assert.Equal("", Txt);
            Assert.Equal(0d, R);
        }

        [Fact]
        public void OperatorsWorkLeftToRightAndWriteTheTape()
        {
            TCalcDialog Calc = new TCalcDialog(null);
            try
            {
                // "2+3*4" followed by Enter gives (2+3)*4 = 20, not 14. Each operand goes on the
                // tape with its operator, the total with " T ", then an empty line.
                Type(Calc, "2+3*4\r");
                Assert.Equal("20", Calc.LblResult.Caption);
                Assert.Equal(new[] { "2 + ", "3 * ", "4 = ", "20 T ", "" }, Lines(Calc.lbRemsa.Items));
                // The next digit starts a new entry.
                Type(Calc, "9");
                Assert.Equal("9", Calc.LblResult.Caption);
            }
            finally
            {
                Calc.Free();
            }
        }

        [Fact]
        public void ASeparatorAfterAnOperatorStartsAFraction()
        {
            // The calculator's separator is the comma, as in the program's Swedish settings.
            char DecSep = Borland.Vcl.Units.SysUtils.DecimalSeparator;
            Borland.Vcl.Units.SysUtils.DecimalSeparator = ',';
            TCalcDialog Calc = new TCalcDialog(null);
            try
            {
                // "1,5+,5": the comma right after + starts 0,5, so 1,5 + 0,5 = 2.
                Type(Calc, "1,5+,5\r");
                Assert.Equal("2", Calc.LblResult.Caption);
            }
            finally
            {
                Calc.Free();
                // The decimal separator is global, so it is restored after the form is freed.
                Borland.Vcl.Units.SysUtils.DecimalSeparator = DecSep;
            }
        }

        [Fact]
        public void PercentScalesTheProduct()
        {
            TCalcDialog Calc = new TCalcDialog(null);
            try
            {
                // The % applies 5 percent to 200 and gives 10. The tape shows "5 % ".
                Type(Calc, "200*5%");
                Assert.Equal("10", Calc.LblResult.Caption);
                Assert.Contains("5 % ", Lines(Calc.lbRemsa.Items));
            }
            finally
            {
                Calc.Free();
            }
        }

        [Fact]
        public void DivisionByZeroIsAnErrorThatOnlyClearLeaves()
        {
            TCalcDialog Calc = new TCalcDialog(null);
            try
            {
                Type(Calc, "8/0\r");
                Assert.Equal("*** Error ***", Calc.LblResult.Caption);
                Type(Calc, "5+");
                // While in error, further digits and operators leave the error caption unchanged.
                Assert.Equal("*** Error ***", Calc.LblResult.Caption);
                Type(Calc, "c");
                // Clear ("c") resets to 0 and leaves the error state, so typing works again.
                Assert.Equal("0", Calc.LblResult.Caption);
                Type(Calc, "5");
                Assert.Equal("5", Calc.LblResult.Caption);
            }
            finally
            {
                Calc.Free();
            }
        }

        [Fact]
        public void EntryEditing()
        {
            TCalcDialog Calc = new TCalcDialog(null);
            try
            {
                // A leading zero is not repeated, and a digit replaces a lone zero.
                Type(Calc, "00");
                Assert.Equal("0", Calc.LblResult.Caption);
                Type(Calc, "123");
                Assert.Equal("123", Calc.LblResult.Caption);
                Calc.ClearEntryButton.Click();
                // Clear entry removes the last digit: 123 becomes 12.
                Assert.Equal("12", Calc.LblResult.Caption);
                // P changes the sign both ways.
                Type(Calc, "p");
                Assert.Equal("-12", Calc.LblResult.Caption);
                Calc.PlusMinusButton.Click();
                Assert.Equal("12", Calc.LblResult.Caption);
                Calc.ClearEntryButton.Click();
                Calc.ClearEntryButton.Click();
                // Two more clear-entry steps take 12 to 1 and then to 0, not to an empty caption.
                Assert.Equal("0", Calc.LblResult.Caption);
                // No more than 15 characters are taken.
                Type(Calc, "1234567890123456789");
                // Of 19 typed digits only the first 15 are kept.
                Assert.Equal("123456789012345", Calc.LblResult.Caption);
            }
            finally
            {
                Calc.Free();
            }
        }

        class HelpViewer : HelpSystemUnit.IHelpSystem
        {
            public string Shown;
            public int GetMapNumber(string aTopicID) { return 0; }
            public void ShowHelp(string aTopicID) { Shown = aTopicID; }
        }

        [Fact]
        public void F1ShowsTheCalculatorHelpTopic()
        {
            HelpViewer Viewer = new HelpViewer();
            HelpSystemUnit.THelpSystem.SetInterface(Viewer);
            TCalcDialog Calc = new TCalcDialog(null);
            try
            {
                // 0x70 is the F1 key code. Pressing it shows the "Calculator" topic through the
                // installed help system.
                ushort Key = 0x70;
                Calc.OnKeyDown(Calc, ref Key, 0);
                Assert.Equal("Calculator", Viewer.Shown);
            }
            finally
            {
                Calc.Free();
                // The help interface is reset so that later tests don't report to this viewer.
                HelpSystemUnit.THelpSystem.SetInterface(null);
            }
        }

        /// <summary>
        /// The TStrings items are copied into an array so that Assert.Equal compares them element
        /// by element.
        /// </summary>
        static string[] Lines(TStrings S)
        {
            string[] Result = new string[S.Count];
            for (int I = 0; I < S.Count; I++)
                Result[I] = S[I];
            return Result;
        }
    }
}
