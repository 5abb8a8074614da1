using System;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Windows.Data;
using System.Windows.Markup;

namespace WeltaTix.Converters
{
    /// <summary>
    ///     Converter between Image and BitmapSource 
    /// </summary>
    [ValueConversion(typeof(Bitmap), typeof(BitmapSource))]
    public class BitmapToBitmapSource : IValueConverter
    {
        /// <summary>
        ///     Converts a Bitmap to a BitmapSource 
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return ToWpfBitmap(value as Bitmap);
        }


    

        /// <summary>
        ///     Converts a BitmapSource back to a Bitmap
        /// </summary>
        /// <returns>converted value</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return ToWinFormsBitmap(value as BitmapSource);
        }

        /// <summary>
        /// Goes through an in-memory BMP. The inner bitmap still reads from the stream, so it is
        /// copied into a new Bitmap before the stream is disposed.
        /// </summary>
        public static Bitmap ToWinFormsBitmap(BitmapSource bitmapsource)
        {
            using (var outStream = new MemoryStream())
            {
                BitmapEncoder enc = new BmpBitmapEncoder();
                enc.Frames.Add(BitmapFrame.Create(bitmapsource));
                enc.Save(outStream);
                using (var bitmap = new Bitmap(outStream))
                {
                    return new Bitmap(bitmap);
                }
            }
        }

        /// <summary>
        /// Encodes the GDI+ bitmap as BMP into memory and decodes it with WPF; a null bitmap throws
        /// here.
        /// </summary>
        public static BitmapSource ToWpfBitmap(Bitmap bitmap)
        {
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Bmp);

                // Rewinds after writing so decoding starts at the beginning of the data.
                stream.Position = 0;
                var result = new BitmapImage();
                result.BeginInit();
                
                // According to MSDN, "The default OnDemand cache option retains access to the stream until the image is needed."
                // Force the bitmap to load right now so we can dispose the stream.
                result.CacheOption = BitmapCacheOption.OnLoad;
                result.StreamSource = stream;
                result.EndInit();
                // Freezing makes the image read-only and usable from other threads.
                result.Freeze();
                return result;
            }
        }
    }
}
