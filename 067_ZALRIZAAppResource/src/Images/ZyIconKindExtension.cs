/*
 * Turns icon enum members and file names into WPF images from this resource assembly. GetDrawing
 * looks up a DrawingImage in the Svgs.xaml dictionary, and ToBitmapSource renders that drawing to
 * a bitmap. The other two helpers only build pack URIs.
 */
using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using AlriVik.Infrastucture.Common;
using AlriVik.Resource;

namespace ZALRIZA.App.Resource.Images
{
    public static class ZyIconKindExtension
    {
        public const string SvgResourceUri="pack://application:,,,/ZALRIZA.App.Resource;component/Images/Svgs.xaml";
        public static DrawingImage GetDrawing(ZyIconKind svgDIC)
        {
            // The lookup key is the enum member's name, so renaming a member requires the matching
            // key in Svgs.xaml to change too.
            return XmlUtil.ResourceDictionaryFromUri<DrawingImage>(SvgResourceUri,svgDIC.ToString());
        }


        public static BitmapSource ToBitmapSource(this ZyIconKind svgDIC)
        {
            return GetDrawing(svgDIC).ToBitmapSource(SolidColor.Green, 256);
        }

        public static BitmapImage GetImageFile(string imageName)
        {
            return new BitmapImage(new Uri($"pack://application:,,,/ZALRIZA.App.Resource;component/Images/{imageName}"));
        }

        /// <summary>
        /// Both parts are inserted without escaping, e.g. ("Images", "a.png") gives
        /// .../component/Images/a.png.
        /// </summary>
        public static Uri GetUri(string folder, string fileNmae)
        {
            return new Uri($"pack://application:,,,/ZALRIZA.App.Resource;component/{folder}/{fileNmae}");
        }
    }

    public enum ZyIconKind
    {
        Microsoft_Excel_Image,
        MdiCodeJson,
        报表,
        Preview,
    }




}
