// Stand-in for Borland.Vcl's TWidth (ComCtrls): a list view column's width in pixels.
namespace Borland.Vcl
{
    public enum TWidth : int { }
}
