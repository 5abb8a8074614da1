// Stand-in for the DevExpress type DevExpress.Spreadsheet.CellCollection (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Spreadsheet {
    /// <summary>The cells of a worksheet by row and column.</summary>
    public class CellCollection {
        readonly Worksheet sheet;
        public CellCollection(Worksheet sheet) { this.sheet = sheet; }
        public Cell this[int rowIndex, int columnIndex] { get { return new Cell(sheet, rowIndex, columnIndex); } }
    }
}
