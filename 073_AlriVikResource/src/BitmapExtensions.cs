/*
 * Renders vector drawings and text into raster images and converts GDI+ bitmaps into WPF image
 * sources. Text goes through three steps: GenerateStringBitmap picks a font, FontDpiX rescales its
 * size against the screen DPI, and TextToBitmap measures the string and draws it onto a bitmap
 * sized to fit. ToImageSource then hands a GDI+ bitmap to WPF through a temporary GDI handle.
 */
namespace AlriVik.Resource
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Interop;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// 提供图片处理的扩展方法
    /// </summary>
    public static class BitmapExtensions
    {

        /// <summary>
        /// 绘图画刷
        /// </summary>
        /// <param name="source">绘图源</param>
        /// <param name="solidBrush">绘图画刷</param>
        /// <param name="size">绘图大小，默认256x256</param>
        /// <returns></returns>
        public static BitmapSource ToBitmapSource(this DrawingImage source, System.Windows.Media.Brush solidBrush = null, int size = 256)
        {
            DrawingVisual visual = new DrawingVisual();
            DrawingContext context = visual.RenderOpen();
            // A non-null brush needs the image's Drawing to be a single GeometryDrawing, because
            // the as-cast otherwise yields null and the assignment throws; the brush is set on the
            // source itself, so the new colour stays after this call.
            if (solidBrush != null)
            {
                //重绘颜色
                (source.Drawing as GeometryDrawing).Brush = solidBrush;
            }
            // The image is stretched to fill a size-by-size square at the origin.
            context.DrawImage(source, new Rect(new System.Windows.Point(0, 0), new System.Windows.Size(size, size)));
            context.Close();

            // Rendered at 96 DPI, so one pixel equals one device-independent unit and the bitmap
            // is exactly size pixels square.
            RenderTargetBitmap target = new RenderTargetBitmap(size, size, 96, 96, PixelFormats.Pbgra32);
            target.Render(visual);
            return target;
        }


        /// <summary>
        /// 生成字符串位图
        /// </summary>
        /// <param name="text"></param>
        /// <param name="brush"></param>
        /// <param name="font"></param>
        /// <returns></returns>
        public static Bitmap GenerateStringBitmap(string text, System.Drawing.SolidBrush brush, System.Drawing.Font font = null)
        {
            font = font ?? new Font("宋体", 12);
            // Rescaled so that the requested point size ends up as a pixel height; see FontDpiX.
            Font fontDpiFont = FontDpiX(font);
            return TextToBitmap(text, fontDpiFont, brush);
        }

        /// <summary>
        /// Generates a transparent bitmap with the specified text
        /// </summary>
        /// <param name="txt">Text</param>
        /// <param name="font">Font</param>
        /// <param name="solidColorBrush">Text Brush</param>
        /// <returns>Bitmap</returns>
        private static Bitmap TextToBitmap(string txt, Font font, System.Drawing.Brush solidColorBrush)
        {
            System.Drawing.SizeF stringSize = new System.Drawing.SizeF();
            Graphics dummyGraph = Graphics.FromHwndInternal(IntPtr.Zero);
            try
            {
                using (Graphics dummyGraph2 = Graphics.FromHwndInternal(IntPtr.Zero))
                {
                    stringSize = dummyGraph2.MeasureString(txt, font);
                }
                // Width rounds the measured width up; height rounds up and then drops 3 pixels, so
                // a 40.2 by 18.4 measurement gives a 41 by 16 bitmap.
                Bitmap bmp = new Bitmap((int)Math.Ceiling(stringSize.Width), (int)Math.Ceiling(stringSize.Height) - 3);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    using (StringFormat format = new StringFormat())
                    {
                        format.Alignment = StringAlignment.Near;
                        format.LineAlignment = StringAlignment.Near;

                        g.DrawString(txt, font, solidColorBrush, 0, 0, format);
                    }

                    return bmp;
                }
            }
            finally
            {
                if (dummyGraph != null)
                {
                    dummyGraph.Dispose();
                }
            }
        }

        private static Font FontDpiX(Font f)
        {
            using (var dummyGraph = Graphics.FromHwndInternal(IntPtr.Zero))
            {

                // Scales by 72/DpiX so a point size acts as pixels: at 96 DPI a 12-point font
                // becomes 9 points, which is an em size of 12 pixels. Only the family name and
                // size carry over to the new font.
                var pt = f.SizeInPoints * (72.0f / dummyGraph.DpiX);


                return new Font(f.Name, pt);
            }
        }


        /// <summary>
        /// 转换成BitmapSource
        /// </summary>
        /// <param name="bitmap"></param>
        /// <returns></returns>
        public static ImageSource ToImageSource(this Bitmap bitmap)
        {
            // GetHbitmap allocates a GDI object that must be freed, so it is deleted in the
            // finally block whether or not the WPF conversion succeeds.
            IntPtr hBitmap = bitmap.GetHbitmap();
            try
            {
                return Imaging.CreateBitmapSourceFromHBitmap(
                      hBitmap,
                      IntPtr.Zero,
                      Int32Rect.Empty,
                      BitmapSizeOptions.FromEmptyOptions());
            }
            finally
            {
                DeleteObject(hBitmap);
            }
        }

        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        private static unsafe void RemoveChroma(Bitmap image, System.Drawing.Color foregroundColor, System.Drawing.Color chroma)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            BitmapData bitmapData = null;

            try
            {
                // Locking as 32bpp ARGB lets each pixel be read and written as one int, whatever
                // the image's own format.
                bitmapData = image.LockBits(new Rectangle(System.Drawing.Point.Empty, image.Size),
                    ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

                for (int y = bitmapData.Height - 1; y >= 0; y--)
                {
                    // Stride gives each row's byte offset, since rows may be padded beyond Width
                    // times 4.
                    int* row = (int*)(bitmapData.Scan0 + (y * bitmapData.Stride));

                    for (int x = bitmapData.Width - 1; x >= 0; x--)
                    {
                        // Zero is fully transparent black; such pixels are left as they are.
                        if (row[x] == 0)
                        {
                            continue;
                        }

                        System.Drawing.Color pixel = System.Drawing.Color.FromArgb(row[x]);
                        // A pixel is recoloured only when each channel lies between the foreground
                        // and chroma values inclusive and the pixel differs from the foreground
                        // colour.
                        if (pixel != foregroundColor && pixel.B >= foregroundColor.B && pixel.B <= chroma.B
                            && pixel.G >= foregroundColor.G && pixel.G <= chroma.G && pixel.R >= foregroundColor.R && pixel.R <= chroma.R)
                        {
                            // Keeps the foreground RGB and sets alpha from the mean channel
                            // distance: against a black foreground, a pixel of (90, 60, 30) gives
                            // (90+60+30)/3 = 60 and alpha 195.
                            row[x] = System.Drawing.Color.FromArgb(255 - (Math.Abs(pixel.B - foregroundColor.B) + Math.Abs(pixel.G - foregroundColor.G) + Math.Abs(pixel.R - foregroundColor.R)) / 3, foregroundColor).ToArgb();
                        }
                    }
                }
            }
            finally
            {
                // Unlocks only if LockBits succeeded; otherwise bitmapData is still null.
                if (bitmapData != null)
                {
                    image.UnlockBits(bitmapData);
                }
            }
        }
    }
}
