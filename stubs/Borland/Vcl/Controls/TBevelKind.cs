// Stand-in for Borland.Vcl's TBevelKind and TBorderStyle.
namespace Borland.Vcl
{
    public enum TBevelKind { bkNone, bkTile, bkSoft, bkFlat }

    public enum TBorderStyle { bsNone, bsSingle }
}
