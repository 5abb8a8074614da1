using System;
using Borland.Delphi;
using Borland.Vcl;

namespace AlreVia
{
    /// <summary>
    /// A picture printed on a report row (a chart ...): a copy of it, at an x position (millimetres from the left margin),
    /// in a size given in pixels at 300 dpi; the row is at least as high as the picture.
    /// </summary>
    [TUnitName("AlreVia")]
    public class TPrnPictureObj : TPrnObj, IDisposable
    {
        internal TPicture FPicture = new TPicture();
        internal int FWidth;
        internal int FHeight;

        public TPrnPictureObj(TCyveviaReport aCyveviaReport, TPicture aPicture, [Extended] double aXPos, int aWidth, int aHeight)
            : base(aCyveviaReport, false)
        {
            FPicture.Assign(aPicture);
            FXPos = aXPos;
            FWidth = aWidth;
            FHeight = aHeight;
        }

        public TPicture Picture
        {
            get { return FPicture; }
        }

        /// <summary>The picture's width in millimetres.</summary>
        public double WidthMM
        {
            get { return FWidth * 25.4 / 300; }
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FPicture.Assign((TPicture)null);
                Disposed_ = true;
            }
        }

        public override void Play(TCyveviaReport Page)
        {
            Page.DrawPicture(FPicture, FXPos, FWidth, FHeight);
        }

        public override bool Empty()
        {
            return FPicture.Width == 0;
        }

        public override double HeightMM()
        {
            return FHeight * 25.4 / 300;
        }

        public override void Draw(TCanvas aCanvas, ushort aPage, ushort aMaxPage, int ExtAndAscent, int Descent, int MaxTopFrameHeight, int MaxBottomFrameHeight)
        {
            FCyveviaReport.DrawGraphic(aCanvas, FPicture.Graphic, FXPos, WidthMM, HeightMM());
        }
    }
}
