// Stand-in for Borland.Vcl's TBevelCut (ExtCtrls): how a panel's bevel is cut.
namespace Borland.Vcl
{
    public enum TBevelCut { bvNone, bvLowered, bvRaised, bvSpace }
}
