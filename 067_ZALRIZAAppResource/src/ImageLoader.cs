/*
 * Wraps a URI string in a new BitmapImage, with no caching, so each call builds a separate image.
 */
using System;
using System.Windows.Media.Imaging;
namespace ZALRIZA.App.Resource
{
    public class ImageLoader
    {
        /// <summary>
        /// 取
        /// </summary>
        /// <param name="uri">pack://application:,,,/ZALRIZA.App.Resource;component/Images/mdi-code-json-24.png</param>
        public static BitmapImage Get(string uri)
        {
            // new Uri throws on a malformed or relative string.
            return new BitmapImage(new Uri(uri));
        }

    }
}
