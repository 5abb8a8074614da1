// Stand-in for Borland.Vcl's TBitmap: an in-memory bitmap (the graphic a loaded picture holds).
namespace Borland.Vcl
{
    public class TBitmap : TGraphic
    {
    }
}
