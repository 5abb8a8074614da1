// Stand-in for Borland.Vcl's TListAssignOp (Classes unit): how TList.Assign combines lists.
namespace Borland.Vcl
{
    public enum TListAssignOp
    {
        laCopy
    }
}
