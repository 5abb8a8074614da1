// Stand-in for TX Text Control's TableCellCollection: the cells of a table, row by row.
namespace TXTextControl
{
    public class TableCellCollection : ItemList<TableCell>
    {
        /// <summary>The cell of the input position: the table's first cell.</summary>
        public TableCell GetItem()
        {
            return Count > 0 ? this[1] : null;
        }
    }
}
