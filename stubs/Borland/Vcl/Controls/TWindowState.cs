// Stand-in for Borland.Vcl's TWindowState.
namespace Borland.Vcl
{
    public enum TWindowState { wsNormal, wsMinimized, wsMaximized }
}
