/*
 * Shared WPF brushes; Green matches the default colour of icons and text in
 * MetroIconPackExtension.
 */
namespace AlriVik.Resource
{
    using System.Windows.Media;

    /// <summary>
    /// 纯色画刷
    /// </summary>
    public static class SolidColor
    {
        /// <summary>
        /// 黄色
        /// </summary>
        public static SolidColorBrush Yelow = Brushes.Yellow;

        public static SolidColorBrush Red = Brushes.Red;

        public static SolidColorBrush Green = new SolidColorBrush(Color.FromArgb(255, 0, 205, 0));
    }
}
