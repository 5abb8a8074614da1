// Stand-in for Borland.Vcl's TDragControlObject (Controls): the drag object of a drag started on a control.
namespace Borland.Vcl
{
    public class TDragControlObject : TDragObject
    {
        internal TControl FControl;

        public TDragControlObject(TControl AControl)
        {
            FControl = AControl;
        }

        public TControl Control
        {
            get { return FControl; }
        }
    }
}
