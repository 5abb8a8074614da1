// Stand-in for Borland.Vcl.Graphics (unit class): the default font data, whose reference count the WPF start raises so the VCL never frees it.
namespace Borland.Vcl.Units
{
    public sealed partial class Graphics
    {
        public class TFontData
        {
            public int RefCount;
        }

        public static TFontData DefFontData = new TFontData();
    }
}
