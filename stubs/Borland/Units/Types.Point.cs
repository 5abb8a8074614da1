// Stand-in for Borland.Vcl.Units.Types' Point.
namespace Borland.Vcl.Units
{
    public sealed partial class Types
    {
        public static TPoint Point(int X, int Y) { return new TPoint(X, Y); }
    }
}
