// Stand-in for Borland.Vcl's TBevelKind.
namespace Borland.Vcl
{
    public enum TBevelKind { bkNone, bkTile, bkSoft, bkFlat }
}
