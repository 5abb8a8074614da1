// Stand-in for Borland.Vcl's TBevelEdges (Controls): the set of edges a bevel is drawn on.
namespace Borland.Vcl
{
    [System.Flags]
    public enum TBevelEdges { beLeft = 1, beTop = 2, beRight = 4, beBottom = 8 }
}
