// Stand-in for Borland.Vcl's TSize (Types unit): a width and a height.
namespace Borland.Vcl
{
    public struct TSize
    {
        public int cx, cy;
        public TSize(int cx, int cy) { this.cx = cx; this.cy = cy; }
    }
}
