// Stand-in for Borland.Vcl.Units.Windows (part): a window's rectangle on the screen, found through the control that has the handle.
namespace Borland.Vcl.Units
{
    public sealed partial class Windows
    {
        /// <summary>The screen rectangle of the control with handle hWnd; false (and an empty rectangle) for a handle no control has.</summary>
        public static bool GetWindowRect(global::System.IntPtr hWnd, out TRect lpRect)
        {
            TControl Control = Controls.FindControl(hWnd);
            if (Control == null)
            {
                lpRect = new TRect(0, 0, 0, 0);
                return false;
            }
            TPoint P = Control.ClientToScreen(new TPoint(0, 0));
            lpRect = new TRect(P.X, P.Y, P.X + Control.Width, P.Y + Control.Height);
            return true;
        }
    }
}
