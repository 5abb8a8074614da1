// Stand-in for TX Text Control's Page: one formatted page: its number, bounds (twips) and first text position; a page image is a blank page, since nothing is rendered.
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace TXTextControl
{
    public class Page
    {
        public enum PageContent
        {
            All,
            TextAndBackgroundGraphics
        }

        internal Page(int Number, int Start, Rectangle Bounds)
        {
            this.Number = Number;
            this.Start = Start;
            this.Bounds = Bounds;
        }

        public int Number { get; }

        /// <summary>Text position of the page's first character, counted from 1.</summary>
        public int Start { get; }

        public Rectangle Bounds { get; }

        public Metafile GetImage(PageContent Content)
        {
            using (Bitmap Reference = new Bitmap(1, 1))
            using (Graphics G = Graphics.FromImage(Reference))
            {
                IntPtr Hdc = G.GetHdc();
                try
                {
                    Metafile Image = new Metafile(Hdc, new RectangleF(0, 0, Bounds.Width, Bounds.Height), MetafileFrameUnit.Pixel, EmfType.EmfOnly);
                    using (Graphics Page = Graphics.FromImage(Image))
                        Page.Clear(Color.White);
                    return Image;
                }
                finally
                {
                    G.ReleaseHdc(Hdc);
                }
            }
        }

        /// <summary>A blank page at the given zoom (percent), 1440 twips to 96 pixels at 100.</summary>
        public Bitmap GetImage(int Zoom, PageContent Content)
        {
            int Width = Math.Max(1, Bounds.Width * 96 / 1440 * Zoom / 100);
            int Height = Math.Max(1, Bounds.Height * 96 / 1440 * Zoom / 100);
            Bitmap Image = new Bitmap(Width, Height);
            using (Graphics G = Graphics.FromImage(Image))
                G.Clear(Color.White);
            return Image;
        }
    }
}
