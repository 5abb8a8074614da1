// Stand-in for Borland.Vcl's TControl.ClientToScreen: a point of the control in the coordinates of its top parent (no screen).
namespace Borland.Vcl
{
    public partial class TControl
    {
        public TPoint ClientToScreen(TPoint Point)
        {
            for (TControl C = this; C != null; C = C.Parent)
            {
                Point.X += C.Left;
                Point.Y += C.Top;
            }
            return Point;
        }
    }
}
