// Stand-in for TX Text Control's TableRowCollection: the rows of a table.
namespace TXTextControl
{
    public class TableRowCollection
    {
        private readonly Table FTable;

        internal TableRowCollection(Table Table)
        {
            FTable = Table;
        }

        public int Count { get; internal set; }

        /// <summary>Adds rows before or after the row of the input position (the first row).</summary>
        public bool Add(TableAddPosition Position, int NumberOfRows)
        {
            if (NumberOfRows < 1)
                return false;
            int At = Position == TableAddPosition.Before ? 1 : 2;
            foreach (TableCell Cell in FTable.Cells)
                if (Cell.Row >= At)
                    Cell.Row += NumberOfRows;
            int Index = 0;
            while (Index < FTable.Cells.Count && FTable.Cells.Items[Index].Row < At)
                Index++;
            for (int R = 0; R < NumberOfRows; R++)
                for (int C = 1; C <= FTable.Columns; C++)
                    FTable.Cells.Items.Insert(Index++, new TableCell(At + R, C));
            Count += NumberOfRows;
            return true;
        }

        /// <summary>Removes the row of the input position (the first row).</summary>
        public bool Remove()
        {
            if (Count == 0)
                return false;
            FTable.Cells.Items.RemoveAll(C => C.Row == 1);
            foreach (TableCell Cell in FTable.Cells)
                Cell.Row--;
            Count--;
            return true;
        }
    }
}
