// Stand-in for the Borland.Vcl graphics value types that event signatures name (TRect, TFont, TGridDrawState, TCheckBoxState); plain holders, nothing is drawn.
using System;

namespace Borland.Vcl
{
    public struct TRect
    {
        public int Left, Top, Right, Bottom;
        public TRect(int Left, int Top, int Right, int Bottom) { this.Left = Left; this.Top = Top; this.Right = Right; this.Bottom = Bottom; }
    }

    public class TFont
    {
        public string Name = "Tahoma";
        public int Size = 8;

        /// <summary>The height in pixels at 96 dots per inch, negative as the VCL gives it (the point size, turned).</summary>
        public int Height
        {
            get { return -(Size * 96 + 36) / 72; }
            set { Size = (System.Math.Abs(value) * 72 + 48) / 96; }
        }
        public TFontStyles Style;
        public TFontCharset Charset = (TFontCharset)1;
        public int Color;
        public IntPtr Handle;
    }

    [Flags]
    public enum TGridDrawState { gdSelected = 1, gdFocused = 2, gdFixed = 4 }

    public enum TCheckBoxState { cbUnchecked, cbChecked, cbGrayed }
}
