// Stand-in for Borland.Vcl's TPicture: the graphic a TImage shows, loaded from an image file into a bitmap.
using System.Drawing;

namespace Borland.Vcl
{
    public class TPicture
    {
        TGraphic FGraphic;

        public TGraphic Graphic { get { return FGraphic; } }

        /// <summary>The graphic's size in pixels (0 without one).</summary>
        public int Width { get { return FGraphic == null || FGraphic.Empty ? 0 : FGraphic.Image.Width; } }

        public int Height { get { return FGraphic == null || FGraphic.Empty ? 0 : FGraphic.Image.Height; } }

        /// <summary>Loads the image file (bmp, png, jpeg, gif) into a bitmap; the file is not kept open.</summary>
        public void LoadFromFile(string FileName)
        {
            TBitmap B = new TBitmap();
            using (Image I = Image.FromFile(FileName))
                B.Image = new Bitmap(I);
            SetGraphic(B);
        }

        /// <summary>Takes a copy of Source's graphic; a null or empty source empties the picture.</summary>
        public void Assign(TPicture Source)
        {
            TBitmap B = null;
            if (Source != null && Source.FGraphic != null && !Source.FGraphic.Empty)
            {
                B = new TBitmap();
                B.Image = new Bitmap(Source.FGraphic.Image);
            }
            SetGraphic(B);
        }

        /// <summary>Takes a copy of the graphic (an icon, a bitmap); a null or empty one empties the picture.</summary>
        public void Assign(TGraphic Source)
        {
            TBitmap B = null;
            if (Source != null && !Source.Empty)
            {
                B = new TBitmap();
                B.Image = new Bitmap(Source.Image);
            }
            SetGraphic(B);
        }

        void SetGraphic(TGraphic Value)
        {
            if (FGraphic != null)
                FGraphic.Dispose();
            FGraphic = Value;
        }
    }
}
