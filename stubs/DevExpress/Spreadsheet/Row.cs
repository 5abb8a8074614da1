// Stand-in for the DevExpress type DevExpress.Spreadsheet.Row (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Spreadsheet {
    /// <summary>A row of a worksheet.</summary>
    public class Row {
        readonly Worksheet sheet;
        public Row(Worksheet sheet, int index) { this.sheet = sheet; Index = index; }
        public int Index { get; }
        /// <summary>Inserts an empty row here; this row and those below move down one.</summary>
        public void Insert() { sheet.InsertRow(Index); }
        /// <summary>Copies the values of the other row into this one.</summary>
        public void CopyFrom(Row source) { sheet.CopyRow(source.Index, Index); }
    }
}
