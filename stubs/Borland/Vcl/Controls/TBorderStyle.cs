// Stand-in for Borland.Vcl's TBorderStyle (Forms): whether a control has a border.
namespace Borland.Vcl
{
    public enum TBorderStyle { bsNone, bsSingle }
}
