/*
 * A modal calculator dialog. Keyboard input and every on-screen button are turned into characters
 * for FormKeyPress. FormKeyPress edits the entry held in LblResult.Caption, runs a pending binary
 * operation against the left operand kept in FXBuffer, and logs each step to the lbRemsa tape
 * list. SendResult is the one place the shown value changes: it sets the caption and repaints a
 * seven-segment image by copying tiles from the Segments bitmap. ShowDlg creates the form, calls
 * Init, shows it modally, converts the transferred text to a double, and calls SaveData before
 * freeing the form; while in the error state, every key but C is ignored.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using HelpSystemUnit;
using IDelphiFormServiceUnit;
using CYVEVIASettingsUnit;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;
using DelphiSystem = Borland.Delphi.Units.System;

namespace CalcDialogUnit {
    [TUnitName("CalcDialogUnit")]
    public partial class TCalcDialog : TForm
    {
        /// <summary>
        /// Set only on the Enter/percent path of FormKeyPress; BtnEqualClicks reads it to decide
        /// whether to log the "=" or "%" line and the " T " total line, then clears it.
        /// </summary>
        internal bool EnterIsTrue;
        public TListBox lbRemsa;
        public TImage Display;
        public TImage Segments;
        public TPanel KeyboardPanel;
        public TSpeedButton ToggleRemsaButton;
        public TSpeedButton ClearButton;
        public TSpeedButton ClearRemsaButton;
        public TSpeedButton ClearEntryButton;
        public TSpeedButton PlusMinusButton;
        public TSpeedButton TransferButton;
        public TSpeedButton PercentButton;
        public TSpeedButton DivButton;
        public TSpeedButton MulButton;
        public TSpeedButton SubButton;
        public TSpeedButton SevenButton;
        public TSpeedButton EightButton;
        public TSpeedButton NineButton;
        public TSpeedButton FourButton;
        public TSpeedButton FiveButton;
        public TSpeedButton SixButton;
        public TSpeedButton OneButton;
        public TSpeedButton TwoButton;
        public TSpeedButton ThreeButton;
        public TSpeedButton ZeroButton;
        public TSpeedButton DecButton;
        public TSpeedButton AddButton;
        public TSpeedButton EqualButton;
        /// <summary>
        /// Bitmaps tested by InCharSet, one bit per character: FBCDChar selects characters appended
        /// to the entry, FBCDOper selects the binary operators.
        /// </summary>
        internal byte[] FBCDChar;
        internal byte[] FBCDOper;
        /// <summary>
        /// Left operand as a length-prefixed byte string (byte 0 is the length, up to 20 characters
        /// follow), written by StrToShortString.
        /// </summary>
        internal byte[] FXBuffer = new byte[21];
        /// <summary>
        /// Operator waiting for its right operand; '\0' means none, and BtnEqualClicks then
        /// computes nothing.
        /// </summary>
        internal char FPendOp;
        /// <summary>
        /// When true, the next entry character replaces the shown value instead of being appended
        /// to it.
        /// </summary>
        internal bool FClearOnNext;
        /// <summary>
        /// Num Lock byte that FormDestroy writes back into the keyboard state.
        /// </summary>
        internal int FNumLockState;
        internal TCalcStatus FCalcStatus;
        internal char FDecSep;
        internal bool FTapeVisibleState;
        /// <summary>
        /// Entry text handed to ShowDlg when the dialog closes with mrOk.
        /// </summary>
        internal string MoveResult;
        public TPanel PnlResult;
        public TLabel LblResult;
        public void FormShow(object Sender) {
            LblResult.Transparent = false;
        }

        /// <summary>
        /// Writes FNumLockState into slot 144 (VK_NUMLOCK) of the thread keyboard state, undoing
        /// what TurnNumLockOn forced on while the dialog was open.
        /// </summary>
        public void FormDestroy(object Sender) {
            byte[] KeyboardState = new byte[256];
            Windows.GetKeyboardState(KeyboardState);
            KeyboardState[144] = (byte)(FNumLockState);
            Windows.SetKeyboardState(KeyboardState);
        }

        /// <summary>
        /// Handles keys that produce no character: Alt+V transfers, Alt+T toggles the tape,
        /// Backspace without Shift removes the last entry character, and F1 with no modifier opens
        /// the "Calculator" help topic.
        /// </summary>
        public void FormKeyDown(object Sender, ref ushort Key, TShiftState Shift) {
            if (Key == 0x56 && (Shift & TShiftState.ssAlt) != 0) {
                TransferButtonClick(TransferButton);
            }
            if (Key == 0x54 && (Shift & TShiftState.ssAlt) != 0) {
                ToggleRemsaButtonClick(ToggleRemsaButton);
            }
            // Num Lock (0x90), or virtual key 0x25 with Shift, forces Num Lock on and is sent as a
            // percent key; Backspace is checked only when neither of these matched.
            if (Key == 0x90 || Key == 0x25 && (Shift & TShiftState.ssShift) != 0) {
                TurnNumLockOn();
                SendKeyPress(PercentButton, '%');
            }
            else {
              if ((Shift & TShiftState.ssShift) == 0 && Key == 0x8) {
                ClearEntryButtonClick(ClearEntryButton);
              }
            }
            if (Key == 0x70 && Shift == 0) {
                HelpSystemUnit.THelpSystem.ShowHelp("Calculator");
            }
        }

        /// <summary>
        /// Key is uppercased, handled, and set to '\0' once consumed, so the form does nothing more
        /// with it. While FCalcStatus is csError, only 'C' gets through. The order matters: equals,
        /// commands and operators are handled before the final step that appends characters.
        /// </summary>
        public void FormKeyPress(object Sender, ref char Key) {
            // 22 bytes hold a length byte plus up to 21 characters.
            byte[] Buffer = new byte[22];
            Key = DelphiSystem.UpCase(Key);
            if (FCalcStatus != TCalcStatus.csError || Key == 'C') {
              // A lone "0" is replaced, not extended, by the first digit typed.
              if (0 == string.CompareOrdinal(LblResult.Caption, "0")) {
                if (Key >= '0' && Key <= '9')
                {
                  SendResult("");
                }
              }
              if (0 == string.CompareOrdinal(LblResult.Caption, "0") && Key == '0') {
                Key = '\0';
              }
              if (Key == ' ') {
                lbRemsaDblClick(this);
              }
              // Enter runs the pending operation as equals, and '%' runs it as a percent.
              // Afterwards the left operand resets to "0" (length 1, byte 48), and the next digit
              // starts a new entry.
              if (Key == (char)13 || Key == '%') {
                EnterIsTrue = true;
                if (Key == (char)13) {
                  BtnEqualClicks(EqualButton);
                }
                else {
                  BtnEqualClicks(PercentButton);
                }
                Array.Copy(new byte[] {1, 48}, FXBuffer, 2);
                Key = '\0';
                FClearOnNext = true;
              }
              if (Key == 'C') {
                ClearButtonClick(ClearButton);
                Key = '\0';
              }
              if (Key == 'L') {
                ClearRemsaButtonClick(ClearRemsaButton);
              }
              // Toggles the sign by adding or dropping a leading '-'; Buffer[1] is the first
              // character. The key is ignored while the entry is "0". Example: "12" becomes "-12",
              // and "-12" becomes "12".
              if (Key == 'P' && 0 != string.CompareOrdinal(LblResult.Caption, "0")) {
                StrToShortString(LblResult.Caption, Buffer, 21);
                if (Buffer[1] != (byte)'-') {
                  StrToShortString("-" + ShortStringToStr(Buffer), Buffer, 21);
                }
                else {
                  StrToShortString(ShortStringToStr(Buffer).Substring(1), Buffer, 21);
                }
                SendResult(ShortStringToStr(Buffer));
                Key = '\0';
              }
              if (Key == 'V') {
                TransferButtonClick(TransferButton);
              }
              // A second decimal comma is dropped unless the entry is about to be replaced.
              if (Key == ',' && !FClearOnNext && DelphiSystem.Pos(FDecSep.ToString(), LblResult.Caption) > 0) {
                Key = '\0';
              }
              if (InCharSet(FBCDChar, Key)) {
                // Caps the entry at 15 characters. When FClearOnNext is set, the display is
                // emptied first, so the character starts a new number.
                if (LblResult.Caption.Length >= 15 && !FClearOnNext) {
                  Key = '\0';
                }
                if (FClearOnNext) {
                  SendResult("");
                  FClearOnNext = false;
                }
              }
              // An operator logs "entry op" on the tape and evaluates any earlier pending
              // operation. EnterIsTrue is false here, which keeps the "=" line off the tape. The
              // result becomes the left operand and this operator becomes pending. Example: typing
              // 2 + 3 * logs "2 + " and "3 * ", shows 5, and leaves '*' pending with 5 in
              // FXBuffer.
              if (InCharSet(FBCDOper, Key)) {
                lbRemsa.Items.Add(LblResult.Caption + " " + Key + " ");
                if (0 == string.CompareOrdinal(LblResult.Caption, "")) {
                  SendResult("0");
                }
                EnterIsTrue = false;
                BtnEqualClicks(Sender);
                StrToShortString(LblResult.Caption, FXBuffer, 20);
                FPendOp = Key;
                Key = '\0';
                FClearOnNext = true;
              }
              // Appends the character; a comma typed on an empty entry becomes "0,".
              if (InCharSet(FBCDChar, Key)) {
                StrToShortString(LblResult.Caption, Buffer, 21);
                if (Key == ',' && Buffer[0] == 0) {
                  SendResult("0" + Key);
                }
                else {
                  SendResult(ShortStringToStr(Buffer) + Key);
                }
                Key = '\0';
              }
            }
        }

        /// <summary>
        /// Esc closes the dialog with mrCancel. Num Lock, and Shift with 0x25, are rewritten to
        /// 0x25 on release.
        /// </summary>
        public void FormKeyUp(object Sender, ref ushort Key, TShiftState Shift) {
            if (Key == 0x90 || Key == 0x25 && (Shift & TShiftState.ssShift) != 0) {
                Key = 0x25;
            }
            if (Key == 0x1B) {
                ModalResult = TModalResult.mrCancel;
            }
        }

        public void CloseBtnClick(object Sender) {
            Close();
        }

        /// <summary>
        /// Owner-draws tape lines right-aligned on the form's background colour; empty lines, which
        /// separate calculations, are only filled.
        /// </summary>
        public void lbRemsaDrawItem(TWinControl Control, int Index, 
            TRect Rect, TOwnerDrawState State) {
            TCanvas cnv; int X; string Str;
            ((TCustomListBox) lbRemsa).Canvas.Brush.Color = Color;
            cnv = (lbRemsa as TCustomListBox)
                    .Canvas;
            Str = lbRemsa.Items.get_Strings(Index);
            cnv.FillRect(Rect);
            if (0 !=
                string.CompareOrdinal(Str, SysUtils.EmptyStr)) {
                X = ((TControl) lbRemsa).ClientWidth 
                        - cnv.TextWidth(Str);
                cnv.TextOut(X, Rect.Top, Str);
            }
        }

        /// <summary>
        /// Tape lines end with a space, an operator mark and a space, so cutting the last three
        /// characters recalls the number: "12,5 + " gives "12,5". The space key reaches this too.
        /// </summary>
        public void lbRemsaDblClick(object Sender) {
            if (((TCustomListControl)lbRemsa).ItemIndex >= 0) {
                string Str = lbRemsa.Items.get_Strings(((TCustomListControl)lbRemsa).ItemIndex);
                if (Str.Length > 2) SendResult(Str.Substring(0, Str.Length - 3));
            }
        }

        /// <summary>
        /// Only Up, Down, Page Up, Page Down, Home, End and Alt+F4 reach the tape list; any other
        /// key is zeroed so the list does not act on it.
        /// </summary>
        public void lbRemsaKeyDown(object Sender, ref ushort Key, TShiftState Shift) {
            if (Key != 38 && Key != 40 && Key != 33 && Key != 34 && 
                Key != 36 && Key != 35 && 
                    (Key != 115 || (Shift & TShiftState.ssAlt) == 0)) {
                Key = 0;
            }
        }

        public void ToggleRemsaButtonClick(object Sender) {
            TapeVisibleState = !TapeVisibleState;
        }

        /// <summary>
        /// Resets the calculation: left operand "0", display "0", no pending operation, and the
        /// error state cleared. The tape is kept.
        /// </summary>
        public void ClearButtonClick(object Sender) {
            Array.Copy(new byte[] {1, 48}, FXBuffer, 2);
            SendResult("0");
            FPendOp = '\0';
            FClearOnNext = true;
            FCalcStatus = TCalcStatus.csOk;
        }

        public void ClearRemsaButtonClick(object Sender) {
            ((TCustomListBox) lbRemsa).Clear();
        }

        /// <summary>
        /// Removes the last character, or the last two when the entry ends in a comma, so "12,"
        /// becomes "1". An entry that ends up empty shows "0", and the next digit replaces it.
        /// </summary>
        public void ClearEntryButtonClick(object Sender) {
            if (LblResult.Caption[LblResult.Caption.Length - 1] == ',') {
            LblResult.Caption = LblResult.Caption.Substring(0, System.Math.Max(0, LblResult.Caption.Length - 2));
            }
            else {
              LblResult.Caption = LblResult.Caption.Substring(0, LblResult.Caption.Length - 1);
            }
            if (LblResult.Caption.Length > 0) {
                SendResult(LblResult.Caption);
            }
            else {
                SendResult("0");
                FClearOnNext = true;
            }
        }

        public void PlusMinusButtonClick(object Sender) {
            SendKeyPress(Sender, 'p');
        }

        /// <summary>
        /// ShowDlg reads MoveResult after ShowModal returns mrOk.
        /// </summary>
        public void TransferButtonClick(object Sender) {
            MoveResult = LblResult.Caption;
            ModalResult = TModalResult.mrOk;
        }

        public void PercentButtonClick(object Sender) {
            SendKeyPress(Sender, '%');
        }

        public void DivButtonClick(object Sender) {
            SendKeyPress(Sender, '/');
        }

        public void MulButtonClick(object Sender) {
            SendKeyPress(Sender, '*');
        }

        public void SubButtonClick(object Sender) {
            SendKeyPress(Sender, '-');
        }

        public void SevenButtonClick(object Sender) {
            SendKeyPress(Sender, '7');
        }

        public void EightButtonClick(object Sender) {
            SendKeyPress(Sender, '8');
        }

        public void NineButtonClick(object Sender) {
            SendKeyPress(Sender, '9');
        }

        public void FourButtonClick(object Sender) {
            SendKeyPress(Sender, '4');
        }

        public void FiveButtonClick(object Sender) {
            SendKeyPress(Sender, '5');
        }

        public void SixButtonClick(object Sender) {
            SendKeyPress(Sender, '6');
        }

        public void OneButtonClick(object Sender) {
            SendKeyPress(Sender, '1');
        }

        public void TwoButtonClick(object Sender) {
            SendKeyPress(Sender, '2');
        }

        public void ThreeButtonClick(object Sender) {
            SendKeyPress(Sender, '3');
        }

        public void ZeroButtonClick(object Sender) {
            SendKeyPress(Sender, '0');
        }

        /// <summary>
        /// Sends the separator only when none is shown yet or a new entry is about to start.
        /// </summary>
        public void DecButtonClick(object Sender) {
            if (FClearOnNext || DelphiSystem.Pos(FDecSep.ToString(), LblResult.Caption) == 0) {
                SendKeyPress(Sender, FDecSep);
            }
        }

        public void AddButtonClick(object Sender) {
            SendKeyPress(Sender, '+');
        }

        public void EqualButtonClick(object Sender) {
            SendKeyPress(Sender, (char)13);
        }

        /// <summary>
        /// Reads the tape visibility and enables the transfer button only when the caller wants a
        /// value back. The saved position is applied only when both Left and Top were stored;
        /// -12345678 is the default that marks a missing entry.
        /// </summary>
        internal void Init(bool ReturnValue, bool RememberPosition) {
            TapeVisibleState = TMEPSettings.GetInstance().ReadBool(
                "Calculator", "TapeVisible", false, false);
            TransferButton.Enabled = ReturnValue;
            if (RememberPosition) {
                int TmpX = TMEPSettings.GetInstance().ReadInteger("Calculator", 
                    "Left", -12345678, false);
                int TmpY = TMEPSettings.GetInstance().ReadInteger("Calculator", 
                    "Top", -12345678, false);
                if (TmpX != -12345678 && TmpY != -12345678) {
                    Position = TPosition.poDesigned;
                    Left = TmpX;
                    Top = TmpY;
                }
            }
        }

        /// <summary>
        /// Persists the tape visibility, and the position when RememberPosition is set, under the
        /// same "Calculator" keys that Init reads.
        /// </summary>
        internal void SaveData(bool RememberPosition) {
            TMEPSettings.GetInstance().WriteBool("Calculator", "TapeVisible", 
                TapeVisibleState, false);
            if (RememberPosition) {
                TMEPSettings.GetInstance().WriteInteger("Calculator", "Left", Left, false);
                TMEPSettings.GetInstance().WriteInteger("Calculator", "Top", Top, false);
            }
        }

        /// <summary>
        /// Sets the caption and repaints the display right to left in cells of 18 by 37 pixels. All
        /// 16 cells are first blanked with the tile at x 24 of Segments.
        /// </summary>
        internal void SendResult(string Str) {
            const uint SRCCOPY = 0xCC0020;
            LblResult.Caption = Str;
            int I; char C;
            int J = 0;
            I = 0;
            do {
                Windows.BitBlt(Display.Canvas.Handle, ((TControl)Display).Width - 24 - I * 18, 10, 18, 37, Segments.Canvas.Handle, 24, 0, SRCCOPY);
                I++;
            } while (!(I == 16));
            if (0 != string.CompareOrdinal(Str, "*** Error ***")) {
                I = Str.Length;
                if (I >= 1) {
                    do {
                        // A digit advances the cell index J. A comma is drawn as a 3-pixel strip
                        // at the cell boundary and is skipped when it is the last character. A
                        // minus takes the next cell without advancing J, and other characters are
                        // not drawn.
                        C = Str[I - 1];
                        switch (C) {
                            case ',':
                                if (I < Str.Length) {
                                    Windows.BitBlt(Display.Canvas.Handle, ((TControl)Display).Width - 8 - J * 18, 10, 3, 37, Segments.Canvas.Handle, 1, 0, SRCCOPY);
                                }
                                break;
                            case '-':
                                Windows.BitBlt(Display.Canvas.Handle, ((TControl)Display).Width - 24 - J * 18, 10, 18, 37, Segments.Canvas.Handle, 6, 0, SRCCOPY);
                                break;
                            default:
                                if (C >= '0' && C <= '9') {
                                    // Digit tiles run right to left in Segments with 0 rightmost,
                                    // so digit 3 uses x = Segments width - 72.
                                    int K = ((TControl)Segments).Width - SysUtils.StrToInt(C.ToString()) 
                                            * 18 - 18;
                                    Windows.BitBlt(Display.Canvas.Handle, ((TControl)Display).Width - 26 - J * 18, 10, 18, 37, Segments.Canvas.Handle, K, 0, SRCCOPY);
                                    J++;
                                }
                                break;
                        }
                        I--;
                    } while (I != 0);
                }
            }
            else {
                // The error text is shown as 16 cells of the tile at x 6, the same tile used for a
                // minus.
                I = 0;
                do {
                    Windows.BitBlt(Display.Canvas.Handle, ((TControl)Display).Width - 24 - I * 18, 10, 
                                   18, 37, Segments.Canvas.Handle, 6, 0, SRCCOPY);
                    I++;
                } while (!(I == 16));
            }
            ((TControl) Display).Refresh();
        }

        /// <summary>
        /// Formats to about 15 digits. The length of the integer part (sign removed) sets the
        /// number of decimals; trailing zeros and a bare point are trimmed, and the point becomes a
        /// comma. Example: 12.5 has two integer digits, so "F13" gives "12.5000000000000", trimmed
        /// to "12,5". An integer part of 16 or more digits sets the error state and logs it on the
        /// tape.
        /// </summary>
        internal string FloatToDecStr([Extended] double RV) {
            string _func_result;
            bool First = true; bool Negative = false; string Str;
            if (RV < 0) {
                RV *= -1;
                Negative = true;
            }
            Str = RV.ToString("F0", CultureInfo.InvariantCulture);
            if (Str.Length >= 16) {
                _func_result = CalcError();
                lbRemsa.Items.Add(_func_result);
            }
            else {
              Str = RV.ToString("F" + (15 - Str.Length), CultureInfo.InvariantCulture);
              if (DelphiSystem.Pos(".", Str) > 0) {
                while (First) {
                  if ((Str[Str.Length - 1]) == '0') {
                    Str = Str.Substring(0, Str.Length - 1);
                  }
                  else {
                    if ((Str[Str.Length - 1]) == '.') {
                      Str = Str.Substring(0, Str.Length - 1);
                      First = false;
                    }
                    else {
                      First = false;
                    }
                  }
                }
              }
              if (DelphiSystem.Pos(".", Str) > 0) {
                // Pos is 1-based and SetCharAt is 0-based, hence the minus one.
                SetCharAt(ref Str, DelphiSystem.Pos(".", Str) - 1, 
                        ',');
              }
              if (Negative) Str = "-" + Str;
              _func_result = Str;
            }
            return _func_result;
        }

        /// <summary>
        /// Applies FPendOp to the left operand in FXBuffer and the entry in LblResult (at most 16
        /// characters). Percent is true for any sender except PercentButton. With PercentButton,
        /// multiplication divides by 100 (200 * 15 gives 30) and division multiplies by 100 (30 /
        /// 200 gives 15); + and - are unaffected. Any exception, including overflow from
        /// CheckFloat, shows the error on display and tape. Afterwards no operation is pending, and
        /// the next digit starts a new entry.
        /// </summary>
        internal void BtnEqualClicks(object Sender) {
            bool UseCount = true; bool Percent; double Num; byte[] MultBuf = new byte[17];
            Percent = true;
            if (object.Equals(Sender, PercentButton)) {
                Percent = false;
            }
            StrToShortString(LblResult.Caption, MultBuf, 16);
            if (0 == string.CompareOrdinal(ShortStringToStr(MultBuf), "") || 0 == 
                        string.CompareOrdinal(ShortStringToStr(FXBuffer), "*** Error ***")) 
                CalcError();
            if (FPendOp != '\0') {
                if (EnterIsTrue == UseCount) {
                    if (Percent) {
                        lbRemsa.Items.Add(LblResult.Caption + " = ");
                    }
                    else {
                        lbRemsa.Items.Add(LblResult.Caption + " % ");
                    }
                }
                try {
                    switch (FPendOp) {
                        case '*':
                            Num = CheckFloat(SysUtils.StrToFloat(ShortStringToStr(FXBuffer)) * SysUtils.StrToFloat(ShortStringToStr(MultBuf)));
                            if (Percent) {
                                SendResult(FloatToDecStr(Num));
                            }
                            else {
                                SendResult(FloatToDecStr(CheckFloat(Num / 100)));
                            }
                            break;
                        case '+':
                            Num = CheckFloat(SysUtils.StrToFloat(ShortStringToStr(FXBuffer)) + SysUtils.StrToFloat(ShortStringToStr(MultBuf)));
                            SendResult(FloatToDecStr(Num));
                            break;
                        case '-':
                            Num = CheckFloat(SysUtils.StrToFloat(ShortStringToStr(FXBuffer)) - SysUtils.StrToFloat(ShortStringToStr(MultBuf)));
                            SendResult(FloatToDecStr(Num));
                            break;
                        case '/':
                            Num = SysUtils.StrToFloat(ShortStringToStr(MultBuf));
                            // A zero divisor goes to the error state instead of being divided by.
                            if (Num == 0) {
                                CalcError();
                            }
                            else {
                                Num = CheckFloat(SysUtils.StrToFloat(ShortStringToStr(FXBuffer)) / SysUtils.StrToFloat(ShortStringToStr(MultBuf)));
                                if (Percent) {
                                    SendResult(FloatToDecStr(Num));
                                }
                                else {
                                    SendResult(FloatToDecStr(CheckFloat(Num * 100)));
                                }
                            }
                            break;
                    }
                }
                catch (System.Exception) {
                    lbRemsa.Items.Add(CalcError());
                }
            }
            // After an Enter or % evaluation without error, the tape gets the total line "result T
            // " and an empty separator line.
            if (EnterIsTrue == UseCount && 0 != string.CompareOrdinal(LblResult.Caption, 
                        "*** Error ***")) {
                lbRemsa.Items.Add(LblResult.Caption + " T ");
                lbRemsa.Items.Add("");
                EnterIsTrue = false;
            }
            // Selecting the newest line lets the space key recall it through lbRemsaDblClick.
            if (lbRemsa.Items.Count > 0) {
                ((TCustomListControl)lbRemsa).ItemIndex = lbRemsa.Items.Count - 1;
            }
                FPendOp = '\0';
                FClearOnNext = true;
        }

        /// <summary>
        /// Shows the error text and sets csError, which makes FormKeyPress ignore every key but 'C'
        /// until ClearButtonClick resets it. The text is returned for the tape.
        /// </summary>
        internal string CalcError() {
            SendResult("*** Error ***");
            FCalcStatus = TCalcStatus.csError;
            return "*** Error ***";
        }

        /// <summary>
        /// Sets the Num Lock slot (144, VK_NUMLOCK) to 1, the toggled-on bit, in the thread
        /// keyboard state.
        /// </summary>
        internal void TurnNumLockOn() {
            byte[] KeyboardState = new byte[256];
            Windows.GetKeyboardState(KeyboardState);
            KeyboardState[144] = 1;
            Windows.SetKeyboardState(KeyboardState);
        }

        /// <summary>
        /// Buttons go through FormKeyPress, so they follow exactly the rules of typed keys.
        /// </summary>
        internal void SendKeyPress(object Sender, char C) {
            FormKeyPress(Sender, ref C);
        }

        /// <summary>
        /// Showing the tape moves the keyboard panel right and widens the form. Sizes scale by
        /// PixelsPerInch / 96, so at 144 DPI the panel sits at 252 and the client width is 573. The
        /// 169-pixel shift of Left equals 382 - 213, so at 96 DPI the right edge stays put; the
        /// shift itself is not scaled.
        /// </summary>
        internal void SetTapeVisibleState(bool Value) {
            double ScaleFact; 
            FTapeVisibleState = Value;
            ScaleFact = Forms.Screen.PixelsPerInch / 96d;
            if (Value) {
                ((TControl)KeyboardPanel).Left = (int)System.Math.Round(168 * ScaleFact);
                ((TCustomForm) this).ClientWidth = 
                         (int)System.Math.Round(382 * ScaleFact);
                Position = TPosition.poDefaultPosOnly;
                Left -= 169;
            }
            else {
                ((TControl)KeyboardPanel).Left = (int)System.Math.Round(-1 * ScaleFact);
                ((TCustomForm) this).ClientWidth = 
                         (int)System.Math.Round(213 * ScaleFact);
                Position = TPosition.poDefaultPosOnly;
                Left += 169;
            }
        }

        /// <summary>
        /// Setting the property resizes the form through SetTapeVisibleState.
        /// </summary>
        internal bool TapeVisibleState  {
            get {
                return FTapeVisibleState;
            }
            set {
                SetTapeVisibleState(value);
            }
        }

        /// <summary>
        /// Returns the transferred value, or 0 when the dialog is cancelled or the text does not
        /// parse; in those cases UpdReq is false. ATxt gets the text with commas turned into
        /// points, so "-12,5" becomes "-12.5" and then -12.5. SaveData runs after both OK and
        /// cancel, and the form is freed even if Init or the modal loop throws.
        /// </summary>
        [return: Extended]
        public static double ShowDlg(ref bool UpdReq, ref string ATxt, bool ReturnValue, [DefaultParameterValue(true)] bool RememberPosition) {
            double Result = 0;
            TCalcDialog Calc;
            ATxt = "";
            Calc = new TCalcDialog(null);
            double R; int I;
            try {
                Calc.Init(ReturnValue, RememberPosition);

                UpdReq = TDelphiFormServiceHelper.ShowModal(Calc, null) == TModalResult.mrOk;
                if (UpdReq) {
                    // Every comma is replaced because the text is parsed with the invariant
                    // culture, whose decimal separator is a point.
                    while (DelphiSystem.Pos(",", Calc.MoveResult) > 0) {
                        SetCharAt(ref Calc.MoveResult, DelphiSystem.Pos(",", Calc.MoveResult) - 1, '.');
                    }
                    ATxt = Calc.MoveResult;
                    I = double.TryParse(ATxt, NumberStyles.Float, CultureInfo.InvariantCulture, out R) ? 0 : 1;
                    if (I != 0) {
                        UpdReq = false;
                    }
                    else {
                        Result = R;
                    }
                }
                Calc.SaveData(RememberPosition);
            }
            finally {
                TDelphiFormServiceHelper.FreeForm(Calc);
            }
            return Result;
        }

        public TCalcDialog(Component AOwner) : base(AOwner) {
        }

        /// <summary>
        /// Tests bit C of the bitmap, in byte C &gt;&gt; 3 at bit C &amp; 7: '5' (53) is bit 5 of
        /// byte 6. Characters past the end of the bitmap count as absent.
        /// </summary>
        private static bool InCharSet(byte[] CharSet, char C) {
            return C < CharSet.Length * 8 && (CharSet[C >> 3] & (1 << (C & 7))) != 0;
        }

        /// <summary>
        /// Buffer[0] holds the length, cut to MaxLen, and each character is narrowed to one byte; a
        /// null string gives length 0. Buffer needs MaxLen + 1 bytes, which every caller's buffer
        /// has.
        /// </summary>
        private static void StrToShortString(string Str, byte[] Buffer, int MaxLen) {
            int Len = System.Math.Min(Str == null ? 0 : Str.Length, MaxLen);
            Buffer[0] = (byte)Len;
            for (int I = 0; I < Len; I++) {
                Buffer[I + 1] = (byte)Str[I];
            }
        }

        /// <summary>
        /// Reads back the Buffer[0] characters written by StrToShortString.
        /// </summary>
        private static string ShortStringToStr(byte[] Buffer) {
            char[] Chars = new char[Buffer[0]];
            for (int I = 0; I < Chars.Length; I++) {
                Chars[I] = (char)Buffer[I + 1];
            }
            return new string(Chars);
        }

        private static void SetCharAt(ref string Str, int Index, char C) {
            char[] Chars = Str.ToCharArray();
            Chars[Index] = C;
            Str = new string(Chars);
        }

        /// <summary>
        /// Turns infinity and NaN into an OverflowException, so BtnEqualClicks shows the error
        /// instead of formatting them.
        /// </summary>
        private static double CheckFloat(double Value) {
            if (double.IsInfinity(Value) || double.IsNaN(Value)) {
                throw new OverflowException();
            }
            return Value;
        }
    }
}
