// Stand-in for Borland.Vcl.Units.Types: the VCL Types unit (Rect).
namespace Borland.Vcl.Units
{
    public sealed class Types
    {
        public static TPoint Point(int X, int Y) { return new TPoint(X, Y); }

        public static TRect Rect(int Left, int Top, int Right, int Bottom) { return new TRect(Left, Top, Right, Bottom); }
    }
}
