// Stand-in for Borland.Vcl's TMonitor: the screen a form stands on (the primary screen's size).
namespace Borland.Vcl
{
    public class TMonitor
    {
        public int Width { get { return System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width; } }
        public int Height { get { return System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height; } }
    }
}
