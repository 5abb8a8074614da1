// Stand-in for Borland.Vcl's TLVCompareProc (ComCtrls): compares two list view rows for CustomSort.
namespace Borland.Vcl
{
    public delegate int TLVCompareProc(TListItem Item1, TListItem Item2, object Data);
}
