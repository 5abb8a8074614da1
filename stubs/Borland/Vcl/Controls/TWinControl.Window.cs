// Stand-in for Borland.Vcl's TWinControl window procedure and bevel: no window, so no message reaches WndProc unless a caller hands one in; the bevel is only kept.
namespace Borland.Vcl
{
    public partial class TWinControl
    {
        public TBevelKind BevelKind = TBevelKind.bkNone;

        protected internal virtual void WndProc(ref TMessage Message)
        {
        }
    }
}
