// Stand-in for Borland.Vcl.Units.Types: the VCL Types unit (Rect).
namespace Borland.Vcl.Units
{
    public sealed partial class Types
    {
        public static TRect Rect(int Left, int Top, int Right, int Bottom) { return new TRect(Left, Top, Right, Bottom); }
    }
}
