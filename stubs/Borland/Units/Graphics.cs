// Stand-in for Borland.Vcl.Graphics (unit class): the default font data, whose reference count the WPF start raises so the VCL never frees it, and ColorToRGB.
namespace Borland.Vcl.Units
{
    public sealed partial class Graphics
    {
        public class TFontData
        {
            public int RefCount;
        }

        public static TFontData DefFontData = new TFontData();

        public const TColor clBtnFace = TColor.clBtnFace;
        public const TColor clWhite = TColor.clWhite;
        public const TColor clRed = TColor.clRed;
        public const TColor clBlue = TColor.clBlue;

        /// <summary>
        /// The RGB value (0x00BBGGRR) of a color; a system color (0xFF000000 + the system color
        /// index) is looked up.
        /// </summary>
        public static int ColorToRGB(TColor Color)
        {
            int C = (int)Color;
            if ((C & unchecked((int)0xFF000000)) == unchecked((int)0xFF000000))
                return System.Drawing.ColorTranslator.ToWin32(System.Drawing.ColorTranslator.FromOle(unchecked((int)0x80000000) | (C & 0xFF)));
            return C;
        }
    }
}
