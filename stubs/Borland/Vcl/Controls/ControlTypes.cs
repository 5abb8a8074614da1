// Stand-in for the Borland.Vcl Controls/Forms value types (shift state, modal result, form position, control style, anchors, create params); plain values.
using System;

namespace Borland.Vcl
{
    [Flags]
    public enum TShiftState { ssShift = 1, ssAlt = 2, ssCtrl = 4, ssLeft = 8, ssRight = 16, ssMiddle = 32, ssDouble = 64 }

    /// <summary>A form's modal result: an integer in the VCL, so the units compare it with numbers and with the mr constants alike.</summary>
    public struct TModalResult
    {
        readonly int FValue;
        TModalResult(int Value) { FValue = Value; }

        public static readonly TModalResult mrNone = 0, mrOk = 1, mrCancel = 2;
        public static readonly TModalResult mrYes = 6;

        /// <summary>mrOk under the name the Delphi.NET TModalResult enum gives it.</summary>
        public static readonly TModalResult OK = mrOk;

        public static implicit operator int(TModalResult R) { return R.FValue; }
        public static implicit operator TModalResult(int Value) { return new TModalResult(Value); }

        public override string ToString() { return FValue.ToString(); }
    }

    public enum TPosition { poDesigned, poDefault, poDefaultPosOnly, poDefaultSizeOnly, poScreenCenter, poDesktopCenter, poMainFormCenter, poOwnerFormCenter }

    public enum TFormBorderStyle { bsNone, bsSingle, bsSizeable, bsDialog, bsToolWindow, bsSizeToolWin }

    public enum TMouseButton { mbLeft, mbRight, mbMiddle }

    public enum TDragMode { dmManual, dmAutomatic }

    [Flags]
    public enum TAnchors { akLeft = 1, akTop = 2, akRight = 4, akBottom = 8 }

    [Flags]
    public enum TControlStyle { csAcceptsControls = 1, csCaptureMouse = 2, csDesignInteractive = 4, csClickEvents = 8, csFramed = 16, csSetCaption = 32, csOpaque = 64, csDoubleClicks = 128, csParentBackground = 256 }

    [Flags]
    public enum TControlState { csLButtonDown = 1, csClicked = 2, csPalette = 4, csReadingState = 8, csAlignmentNeeded = 16, csFocusing = 32, csCreating = 64 }

    [Flags]
    public enum TOwnerDrawState { odSelected = 1, odGrayed = 2, odDisabled = 4, odChecked = 8, odFocused = 16, odDefault = 32 }

    public enum TCursor : short { crDefault = 0, crArrow = -2, crHourGlass = -11 }

    public enum TTabOrder : short { }

    public struct TPoint
    {
        public int X, Y;
        public TPoint(int X, int Y) { this.X = X; this.Y = Y; }
    }

    public struct TCreateParams
    {
        public int Style;
    }
}
