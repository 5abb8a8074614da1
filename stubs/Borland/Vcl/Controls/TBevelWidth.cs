// Stand-in for Borland.Vcl's TBevelWidth (ExtCtrls): a bevel's width in pixels.
namespace Borland.Vcl
{
    public enum TBevelWidth : int { }
}
