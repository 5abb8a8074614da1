// Stand-in for the DevExpress type DevExpress.Spreadsheet.Range (vendor library, not served).
using System.Collections;
using System.Collections.Generic;
namespace DevExpress.Spreadsheet {
    /// <summary>A rectangle of cells of a worksheet, enumerated row by row.</summary>
    public class Range : IEnumerable<Cell> {
        public int RowCount { get { return BottomRowIndex - TopRowIndex + 1; } }
        public int ColumnCount { get { return RightColumnIndex - LeftColumnIndex + 1; } }
        /// <summary>The cell at a position in the range, counted row by row.</summary>
        public Cell this[int index] { get { return Worksheet.Cells[TopRowIndex + index / ColumnCount, LeftColumnIndex + index % ColumnCount]; } }
        /// <summary>The cells of the range that hold a value.</summary>
        public IEnumerable<Cell> ExistingCells { get { return System.Linq.Enumerable.Where(this, c => !c.Value.IsEmpty); } }
        readonly Formatting formatting = new Formatting();
        public SpreadsheetFont Font { get { return formatting.Font; } }
        public Fill Fill { get { return formatting.Fill; } }
        public Borders Borders { get { return formatting.Borders; } }
        /// <summary>The range's formatting, changed as one; EndUpdateFormatting keeps it (nothing is drawn).</summary>
        public Formatting BeginUpdateFormatting() { return formatting; }
        public void EndUpdateFormatting(Formatting formatting) { }
        public Range(Worksheet worksheet, int topRowIndex, int leftColumnIndex, int bottomRowIndex, int rightColumnIndex) {
            Worksheet = worksheet; TopRowIndex = topRowIndex; LeftColumnIndex = leftColumnIndex; BottomRowIndex = bottomRowIndex; RightColumnIndex = rightColumnIndex;
        }
        public Worksheet Worksheet { get; }
        public int TopRowIndex { get; }
        public int LeftColumnIndex { get; }
        public int BottomRowIndex { get; }
        public int RightColumnIndex { get; }
        public IEnumerator<Cell> GetEnumerator() {
            for(int r = TopRowIndex; r <= BottomRowIndex; r++)
                for(int c = LeftColumnIndex; c <= RightColumnIndex; c++)
                    yield return Worksheet.Cells[r, c];
        }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
