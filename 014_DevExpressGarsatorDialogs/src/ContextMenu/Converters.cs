/*
 * Extension helpers that turn WPF colors and font families, and fractional menu measurements, into
 * System.Drawing and SIZE values for drawing the context menu. Every size and rectangle conversion
 * rounds its components up to whole pixels.
 */
namespace DevExpress.Xpf.Dialogs.ContextMenu {
    using DevExpress.Dialogs.Core.Base.Structures;
    using DevExpress.Mvvm.Native;
    using System;
    using System.Drawing;
    using System.Drawing.Text;
    using System.Linq;

    internal static class Converters {
        /// <summary>
        /// Copies the alpha and each color channel unchanged, so alpha 128 stays 128.
        /// </summary>
        public static Color ToDrawingColor(this System.Windows.Media.Color color) {
            return Color.FromArgb(color.A, color.R, color.G, color.B);
        }

        /// <summary>
        /// Rounds each dimension up, so 10.2 by 4.0 becomes 11 by 4.
        /// </summary>
        public static SIZE RoundToSize(this SizeF size) {
            return new SIZE(size.Width.Ceiling(), size.Height.Ceiling());
        }

        public static SIZE MakeImageSize(this ContextMenuResources resources) {
            return new SIZE(resources.MenuItemImageWidth.Ceiling(), resources.MenuItemImageHeight.Ceiling());
        }

        public static SIZE MakeGlyphtSize(this ContextMenuResources resources) {
            return new SIZE(resources.MenuItemGlyphWidth.Ceiling(), resources.MenuItemGlyphHeight.Ceiling());
        }

        /// <summary>
        /// Rounds up and then casts to int, so 2.1 gives 3 and -2.5 gives -2.
        /// </summary>
        public static int Ceiling(this double x) {
            return (int)Math.Ceiling(x);
        }

        public static int Ceiling(this float x) {
            return (int)Math.Ceiling(x);
        }

        /// <summary>
        /// Rectangle.Ceiling rounds X, Y, Width and Height up, each on its own.
        /// </summary>
        public static Rectangle RoundToRectangle(this RectangleF rectangle) {
            return Rectangle.Ceiling(rectangle);
        }

        public static Font GetMenuDrawingFont(this System.Windows.Media.FontFamily fontFamily, double fontSize, FontStyle fontStyle) {
            // Compares the WPF family's Source string exactly with the installed family names, so
            // a name written any other way finds no match.
            var drawingFontFamyly = new InstalledFontCollection().Families.FirstOrDefault(x => x.Name == fontFamily.Source);
            // When no installed family matches, the system menu font is returned instead, and
            // fontSize and fontStyle are not applied.
            return drawingFontFamyly.Return(x => new Font(drawingFontFamyly, (float)fontSize, fontStyle), () => SystemFonts.MenuFont);
        }
    }
}
