// Stand-in for Borland.Vcl's TCustomForm window state, monitor and dialog-key handling (no window: the default handling does nothing).
namespace Borland.Vcl
{
    public partial class TCustomForm
    {
        public TWindowState WindowState = TWindowState.wsNormal;

        public TMonitor Monitor
        {
            get { return new TMonitor(); }
        }

        protected internal virtual void CMDialogKey(ref TWMKey Message)
        {
        }
    }
}
