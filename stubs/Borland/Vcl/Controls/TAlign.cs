// Stand-in for Borland.Vcl's TAlign (Controls unit): where a control places itself in its parent.
namespace Borland.Vcl
{
    public enum TAlign { alNone, alTop, alBottom, alLeft, alRight, alClient, alCustom }
}
