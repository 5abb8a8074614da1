// Stand-in for the DevExpress type DevExpress.Spreadsheet.Row (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Spreadsheet {
    /// <summary>A row of a worksheet.</summary>
    public class Row : IEnumerable<Cell> {
        readonly Worksheet sheet;
        public Row(Worksheet sheet, int index) { this.sheet = sheet; Index = index; }
        public int Index { get; }
        /// <summary>Inserts an empty row here; this row and those below move down one.</summary>
        public void Insert() { sheet.InsertRow(Index); }
        /// <summary>Copies the values of the other row into this one.</summary>
        public void CopyFrom(Row source) { sheet.CopyRow(source.Index, Index); }
        /// <summary>The row's cells from the first column to the last used one.</summary>
        public IEnumerator<Cell> GetEnumerator() { for(int c = 0; c <= sheet.LastUsedColumnIndex; c++) yield return sheet.Cells[Index, c]; }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
