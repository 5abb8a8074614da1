// Stand-in for the DevExpress type DevExpress.Spreadsheet.Range (vendor library, not served).
using System.Collections;
using System.Collections.Generic;
namespace DevExpress.Spreadsheet {
    /// <summary>A rectangle of cells of a worksheet, enumerated row by row.</summary>
    public class Range : IEnumerable<Cell> {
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
