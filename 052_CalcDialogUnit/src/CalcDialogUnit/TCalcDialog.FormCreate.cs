using Borland.Vcl.Units;

namespace CalcDialogUnit {
    public partial class TCalcDialog {
        /// <summary>
        /// OnCreate of the form: the digit keys (with ',' as the decimal separator the display
        /// uses) and the operator keys, the NumLock state to put back when the form goes, and a
        /// cleared display showing "0".
        /// </summary>
        public void FormCreate(object Sender) {
            FBCDChar = CharSet("0123456789,");
            FBCDOper = CharSet("+-*/");
            FDecSep = ',';
            byte[] KeyboardState = new byte[256];
            Windows.GetKeyboardState(KeyboardState);
            FNumLockState = KeyboardState[144];
            ClearButtonClick(ClearButton);
        }

        /// <summary>
        /// A set of AnsiChar: 256 bits, eight characters per byte, as InCharSet reads it.
        /// </summary>
        private static byte[] CharSet(string Chars) {
            byte[] Result = new byte[32];
            foreach (char C in Chars) {
                Result[C >> 3] |= (byte)(1 << (C & 7));
            }
            return Result;
        }
    }
}
