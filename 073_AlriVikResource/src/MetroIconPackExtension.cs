/*
 * Converts icon kinds, text, vector drawings, base64 strings and pack URIs into WPF image sources,
 * and writes bitmap sources out as PNG. Text goes through BitmapExtensions, first as a GDI+ bitmap
 * and then as an ImageSource, while vector drawings are recoloured and rendered to a bitmap sized
 * by their bounds.
 */
namespace AlriVik.Resource
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows;
    using System.Windows.Interop;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using MahApps.Metro.IconPacks;
    public static class MetroIconPackExtension
    {
        /// <summary>
        /// Pack URIs pointing at images embedded in the AlriVik.Resource assembly.
        /// </summary>
        public static Uri Default16 = new Uri("pack://application:,,,/AlriVik.Resource;component/IMG/MenuDefault_16x16.png");
        public static Uri Default32 = new Uri("pack://application:,,,/AlriVik.Resource;component/IMG/MenuDefault_32x32.png");

        public static BitmapImage ToImage(this Uri uri)
        {
            return new BitmapImage(uri);
        }
        public static ImageSource ToBitmapSource(this PackIconMaterialKind kind, SolidColorBrush brush = null)
        {
            // Without a brush the icon uses SolidColor.Green; the as-cast returns null if the
            // extension yields something other than an ImageSource.
            return new MaterialImageExtension(kind) { Brush = brush ?? SolidColor.Green }.ProvideValue(null) as ImageSource;

        }

        public static ImageSource TextImage(this string text, SolidColorBrush solidColorBrush = null)
        {
            SolidBrush solidBrush = null;
            if (solidColorBrush == null)
            {
                // The same green as SolidColor.Green, so text and icons match by default.
                solidBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(255, 0, 205, 0));
            }
            else
            {
                // Copies the channels one by one from the WPF colour into a GDI+ colour.
                solidBrush = new SolidBrush(System.Drawing.Color.FromArgb(solidColorBrush.Color.A, solidColorBrush.Color.R, solidColorBrush.Color.G, solidColorBrush.Color.B));
            }
            return BitmapExtensions.GenerateStringBitmap(text, solidBrush).ToImageSource();
        }
        public static BitmapSource ToBitmapSource(System.Windows.Media.Drawing drawing)
        {
            var drawingGroup = drawing as DrawingGroup;
            if (drawingGroup != null)
            {
                // Only direct children of a group are recoloured, so geometries inside nested
                // groups keep their brush; the drawing passed in is changed in place.
                foreach (Drawing item in drawingGroup.Children)
                {
                    var geometryItem = item as GeometryDrawing;
                    if (geometryItem != null)
                    {
                        geometryItem.Brush = System.Windows.Media.Brushes.Blue;
                    }
                }
            }
            var geometryDrawing = drawing as GeometryDrawing;
            if (geometryDrawing != null)
            {
                geometryDrawing.Brush = System.Windows.Media.Brushes.Blue;
            }
            var drawingVisual = new DrawingVisual();
            using (DrawingContext drawingContext = drawingVisual.RenderOpen())
            {
                drawingContext.DrawDrawing(drawing);   //图层的信息加入绘图

                drawingContext.Close();
            }
            // Sized by the truncated right and bottom edges of the bounds, so any offset from the
            // origin is included: bounds at (10, 10) of size 20 by 20 give a 30 by 30 bitmap.
            RenderTargetBitmap rtb = new RenderTargetBitmap(
            (int)drawing.Bounds.Right, (int)drawing.Bounds.Bottom, 96, 96, PixelFormats.Pbgra32);
            rtb.Render(drawingVisual);
            return rtb;
        }
        public static void SavePng(this BitmapSource source, Stream target)
        {
            var encoder = new PngBitmapEncoder();
            // Encodes the source as a single PNG frame into the caller's stream.
            encoder.Frames.Add(BitmapFrame.Create(source));
            encoder.Save(target);
        }

        private static ImageSource Base64StringToImage(string base64ImageString)
        {
            // Throws FormatException if the text is not valid base64.
            var bytes = Convert.FromBase64String(base64ImageString);
            var ms = new MemoryStream(bytes);
            var bitmap = new System.Drawing.Bitmap(System.Drawing.Image.FromStream(ms));
            return Imaging.CreateBitmapSourceFromHBitmap(
                bitmap.GetHbitmap(),
                IntPtr.Zero,
                Int32Rect.Empty,
                BitmapSizeOptions.FromEmptyOptions());
        }
    }

}
