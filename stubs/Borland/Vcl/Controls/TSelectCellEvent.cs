// Stand-in for Borland.Vcl's TSelectCellEvent (Grids): asked before a grid moves to a cell; clearing CanSelect keeps the grid where it is.
namespace Borland.Vcl
{
    public delegate void TSelectCellEvent(object Sender, int ACol, int ARow, ref bool CanSelect);
}
