// Stand-in for TX Text Control's Table: a table: its rows and cells.
namespace TXTextControl
{
    public class Table
    {
        internal Table(int Rows, int Columns)
        {
            this.Columns = Columns;
            this.Rows = new TableRowCollection(this);
            this.Rows.Count = Rows;
            for (int R = 1; R <= Rows; R++)
                for (int C = 1; C <= Columns; C++)
                    Cells.Items.Add(new TableCell(R, C));
        }

        internal int Columns { get; }

        public TableRowCollection Rows { get; }

        public TableCellCollection Cells { get; } = new TableCellCollection();
    }
}
