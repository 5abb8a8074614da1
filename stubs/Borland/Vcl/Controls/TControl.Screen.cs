// Stand-in for Borland.Vcl's TControl (part): its hint text and the screen position of a point in it.
namespace Borland.Vcl
{
    public partial class TControl
    {
        public string Hint = "";

        /// <summary>The point of the control's client area on the screen: each parent's position added (a form's is its place on the screen).</summary>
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
