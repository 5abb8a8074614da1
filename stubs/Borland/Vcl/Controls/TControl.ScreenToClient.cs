// Stand-in for Borland.Vcl's TControl (part): a screen point in the control's client area, the inverse of ClientToScreen.
namespace Borland.Vcl
{
    public partial class TControl
    {
        public TPoint ScreenToClient(TPoint Point)
        {
            TPoint Origin = ClientToScreen(new TPoint(0, 0));
            return new TPoint(Point.X - Origin.X, Point.Y - Origin.Y);
        }
    }
}
