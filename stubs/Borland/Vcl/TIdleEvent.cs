// Stand-in for Borland.Vcl's TIdleEvent (AppEvnts/Forms): the application's idle handler, which sets Done.
namespace Borland.Vcl
{
    public delegate void TIdleEvent(object Sender, ref bool Done);
}
