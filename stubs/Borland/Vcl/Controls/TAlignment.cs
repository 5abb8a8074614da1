// Stand-in for Borland.Vcl's TAlignment: how text sits in a control.
namespace Borland.Vcl
{
    public enum TAlignment { taLeftJustify, taRightJustify, taCenter }
}
