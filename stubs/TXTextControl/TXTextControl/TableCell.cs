// Stand-in for TX Text Control's TableCell: one cell of a table.
namespace TXTextControl
{
    public class TableCell
    {
        internal TableCell(int Row, int Column)
        {
            this.Row = Row;
            this.Column = Column;
        }

        public int Row { get; internal set; }
        internal int Column { get; }
        public string Text { get; set; } = "";
    }
}
