// Stand-in for Borland.Vcl's TBrush: the fill colour a canvas paints with.
namespace Borland.Vcl
{
    public class TBrush
    {
        public TColor Color = TColor.clWhite;
    }
}
