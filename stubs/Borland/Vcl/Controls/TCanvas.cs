// Stand-in for Borland.Vcl's TCanvas: draws on an in-memory System.Drawing bitmap (no screen), with a device-context handle that the Windows unit's BitBlt understands.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Borland.Vcl
{
    public partial class TCanvas : IDisposable
    {
        static readonly Dictionary<IntPtr, TCanvas> Handles = new Dictionary<IntPtr, TCanvas>();
        static int NextHandle = 0x10000;

        internal Bitmap FBitmap;
        IntPtr FHandle;

        public TBrush Brush = new TBrush();
        public TFont Font = new TFont();

        public TCanvas() : this(1, 1) { }

        public TCanvas(int Width, int Height)
        {
            FBitmap = new Bitmap(Math.Max(1, Width), Math.Max(1, Height));
        }

        /// <summary>
        /// A made-up number taken from NextHandle and kept in Handles, not a Windows device context
        /// as the VCL's Handle is, so it works only with code that calls FromHandle.
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                if (FHandle == IntPtr.Zero)
                    lock (Handles)
                    {
                        FHandle = new IntPtr(++NextHandle);
                        Handles[FHandle] = this;
                    }
                return FHandle;
            }
        }

        internal static TCanvas FromHandle(IntPtr DC)
        {
            TCanvas C;
            lock (Handles)
                return Handles.TryGetValue(DC, out C) ? C : null;
        }

        internal void SetSize(int Width, int Height)
        {
            Width = Math.Max(1, Width);
            Height = Math.Max(1, Height);
            if (FBitmap.Width == Width && FBitmap.Height == Height)
                return;
            Bitmap B = new Bitmap(Width, Height);
            using (Graphics G = Graphics.FromImage(B))
                G.DrawImageUnscaled(FBitmap, 0, 0);
            FBitmap.Dispose();
            FBitmap = B;
        }

        /// <summary>
        /// Every system colour (any negative value) gives the same control colour, whereas the VCL
        /// looks each one up in Windows.
        /// </summary>
        internal static Color ToColor(TColor C)
        {
            int V = (int)C;
            if (V < 0)
                return SystemColors.Control;
            return Color.FromArgb(V & 0xFF, (V >> 8) & 0xFF, (V >> 16) & 0xFF);
        }

        /// <summary>
        /// Font.Name is ignored and the generic sans-serif family is always used, unlike the VCL,
        /// which uses the named font.
        /// </summary>
        internal Font MakeFont()
        {
            FontStyle S = FontStyle.Regular;
            if ((Font.Style & TFontStyles.fsBold) != 0) S |= FontStyle.Bold;
            if ((Font.Style & TFontStyles.fsItalic) != 0) S |= FontStyle.Italic;
            return new Font(FontFamily.GenericSansSerif, Font.Size, S);
        }

        public void FillRect(TRect Rect)
        {
            using (Graphics G = Graphics.FromImage(FBitmap))
            using (SolidBrush B = new SolidBrush(ToColor(Brush.Color)))
                G.FillRectangle(B, Rect.Left, Rect.Top, Rect.Right - Rect.Left, Rect.Bottom - Rect.Top);
        }

        /// <summary>
        /// Text is always black with no background, unlike the VCL, which uses Font.Color and fills
        /// behind the text with the brush.
        /// </summary>
        public void TextOut(int X, int Y, string Text)
        {
            using (Graphics G = Graphics.FromImage(FBitmap))
            using (Font F = MakeFont())
            using (SolidBrush B = new SolidBrush(Color.Black))
                G.DrawString(Text ?? "", F, B, X, Y);
        }

        public int TextHeight(string Text)
        {
            using (Graphics G = Graphics.FromImage(FBitmap))
            using (Font F = MakeFont())
                return (int)Math.Ceiling(G.MeasureString(string.IsNullOrEmpty(Text) ? "X" : Text, F).Height);
        }

        /// <summary>Fills Rect with the brush and writes Text at X, Y, cut to Rect.</summary>
        public void TextRect(TRect Rect, int X, int Y, string Text)
        {
            FillRect(Rect);
            using (Graphics G = Graphics.FromImage(FBitmap))
            using (Font F = MakeFont())
            using (SolidBrush B = new SolidBrush(Color.Black))
            {
                G.SetClip(new Rectangle(Rect.Left, Rect.Top, Rect.Right - Rect.Left, Rect.Bottom - Rect.Top));
                G.DrawString(Text ?? "", F, B, X, Y);
            }
        }

        public int TextWidth(string Text)
        {
            using (Graphics G = Graphics.FromImage(FBitmap))
            using (Font F = MakeFont())
                return (int)Math.Ceiling(G.MeasureString(Text ?? "", F).Width);
        }

        public void Draw(int X, int Y, TGraphic Graphic)
        {
            if (Graphic == null || Graphic.Empty)
                return;
            using (Graphics G = Graphics.FromImage(FBitmap))
                G.DrawImageUnscaled(Graphic.Image, X, Y);
        }

        /// <summary>Draws the graphic scaled into the rectangle.</summary>
        public void StretchDraw(TRect Rect, TGraphic Graphic)
        {
            if (Graphic == null || Graphic.Empty)
                return;
            using (Graphics G = Graphics.FromImage(FBitmap))
                G.DrawImage(Graphic.Image, Rect.Left, Rect.Top, Rect.Right - Rect.Left, Rect.Bottom - Rect.Top);
        }

        public TColor get_Pixels(int X, int Y)
        {
            Color C = FBitmap.GetPixel(X, Y);
            return (TColor)(C.R | (C.G << 8) | (C.B << 16));
        }

        /// <summary>Keeps other threads from drawing on the canvas until Unlock.</summary>
        public void Lock() { System.Threading.Monitor.Enter(this); }

        public void Unlock() { System.Threading.Monitor.Exit(this); }

        public void Free() { Dispose(); }

        public void Dispose()
        {
            if (FHandle != IntPtr.Zero)
                lock (Handles)
                    Handles.Remove(FHandle);
            FHandle = IntPtr.Zero;
        }
    }
}
