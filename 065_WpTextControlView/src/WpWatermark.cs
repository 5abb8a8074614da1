/*
 * Builds a translucent diagonal text bitmap and places it as a locked image in the middle of a
 * page of either a ServerTextControl or a WPF TextControl. The constructor fixes the text and
 * whether AddWatermarkToPage does anything. Every image added gets the same fixed name, which is
 * how RemoveWatermarkImages finds them later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WpTextControlView.Properties;
using DataModelTypes;
using TXTextControl;
using Image = TXTextControl.Image;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using Bitmap = System.Drawing.Bitmap;
using TextControl = TXTextControl.WPF.TextControl;
using WordProcessorModelUnit;
using WordProcessorViewOptionsUnit;
using Wpvf = WpViewFactoryUnit;

namespace WpTextControlView
{
    public class WpWatermark
    {
        private const string WaterMarkName = "Watermark";
        private readonly string _watermarkText;
        private readonly bool _showWatermark;
/// <summary>
/// Converts a value from pixel to twips depending the graphics device context
/// </summary>
/// <param name="pixel"></param>
/// <returns></returns>
        private int PixelToTwips(int pixel)
        {
            // An inch is 1440 twips, so this gives twips per pixel; at 96 DPI it is 15. The
            // horizontal DPI is used for both the width and the height conversions.
            var xppi = (float) (1440.0 / System.Drawing.Graphics.FromHwnd(IntPtr.Zero).DpiX);
            return (int) (pixel*xppi);
        }
        
        public WpWatermark(string watermarkText, bool showWatermark)
        {
            _watermarkText = watermarkText;
            _showWatermark = showWatermark;
        }
        
        /// <summary>
        /// Adds the watermark image centered on the given page
        /// </summary>
        /// <param name="textControl"></param>
        /// <param name="page"></param>
        public void AddWatermarkToPage(object textControl, Page page)
        {
            // When the watermark is switched off, no bitmap is created and the page is left
            // unchanged.
            if (!_showWatermark)
                return;

            Bitmap bitmap = CreateDraftImage(_watermarkText);

            Image draftImage = new Image(bitmap) {Name = WaterMarkName, Sizeable = true, Moveable = false};
            Rectangle loc = page.Bounds;

            // The position is the page centre less half the image size, using the page's own width
            // and height rather than its X and Y. For example, a 12240-twip-wide page and a
            // 400-pixel bitmap at 96 DPI (6000 twips) give x = 6120 - 3000 = 3120.
            Point pos = new Point(loc.Width/2 - PixelToTwips(bitmap.Size.Width)/2,
                (page.Bounds.Height/2 - PixelToTwips(bitmap.Size.Height)/2));

            // The ServerTextControl case returns after adding, so each call adds at most one
            // image. A control of neither type gets nothing.
            var stc = textControl as ServerTextControl;
            if (stc != null)
            {
                stc.Images.Add(draftImage, page.Number, pos, ImageInsertionMode.Lock | ImageInsertionMode.ProcessImage);
                return;
            }

            var tc = textControl as TextControl;
            if (tc != null)
                tc.Images.Add(draftImage, page.Number, pos, ImageInsertionMode.Lock | ImageInsertionMode.ProcessImage);
        }
        
        public void RemoveWatermarkImages(TextControl textControl)
        {
            // Matches are collected first, so the Images collection is not changed while it is
            // being enumerated.
            var imagesForRemoving = new List<Image>();
            foreach (Image img in textControl.Images)
            {
                if (img.Name == WaterMarkName)
                    imagesForRemoving.Add(img);
            }

            foreach (var img in imagesForRemoving)
            {
                textControl.Images.Remove(img);
            }
        }

        /// <summary>
        /// Creates the draft bitmap placed on the page
        /// </summary>
        /// <param name="watermarkString"></param>
        /// <returns></returns>
        private Bitmap CreateDraftImage(string watermarkString)
        {
            const int bitmapSideLength = 400;
            Bitmap bitmap = new Bitmap(bitmapSideLength, bitmapSideLength);

            using (var g = System.Drawing.Graphics.FromImage(bitmap))
            {
                var gu = System.Drawing.GraphicsUnit.Pixel;
                g.Clear(System.Drawing.Color.White);
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                // The rotation is done about the bitmap centre: move the origin to the centre,
                // turn by -45 degrees, then move it back. This makes the text run diagonally
                // across the square.
                g.TranslateTransform(bitmap.Width / 2, bitmap.Height / 2);
                g.RotateTransform(-45);
                g.TranslateTransform(-bitmap.Width / 2, -bitmap.Height / 2);

                // A null or empty text falls back to the resource string.
                if (String.IsNullOrEmpty(watermarkString))
                    watermarkString = Resources.Draft_Text;

                // The 110-pixel bold text is drawn in black at alpha 64 of 255, which is about one
                // quarter opaque. It is centred both ways within the bitmap's pixel bounds.
                g.DrawString(watermarkString,
                    new System.Drawing.Font("Arial", 110, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel),
                    new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(64, System.Drawing.Color.Black)), bitmap.GetBounds(ref gu),
                    new System.Drawing.StringFormat()
                    {
                        Alignment = System.Drawing.StringAlignment.Center,
                        LineAlignment = System.Drawing.StringAlignment.Center
                    });

            }
            return bitmap;
        }
    }
}
