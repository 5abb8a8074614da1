// Stand-in for the DevExpress type DevExpress.Spreadsheet.Cell (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Spreadsheet {
    /// <summary>A cell of a worksheet.</summary>
    public class Cell {
        /// <summary>Sets the cell's value.</summary>
        public CellValue Value { get { return new CellValue(sheet.GetValue(RowIndex, ColumnIndex)); } set { sheet.SetValue(RowIndex, ColumnIndex, value?.Value); } }
        readonly Worksheet sheet;
        public Cell(Worksheet sheet, int rowIndex, int columnIndex) { this.sheet = sheet; RowIndex = rowIndex; ColumnIndex = columnIndex; }
        public int RowIndex { get; }
        public int ColumnIndex { get; }
        public void SetValue(object value) { sheet.SetValue(RowIndex, ColumnIndex, value); }
        /// <summary>The cell's number format ("@" text); kept with the sheet.</summary>
        public string NumberFormat { get { return sheet.GetFormat(RowIndex, ColumnIndex).NumberFormat; } set { sheet.GetFormat(RowIndex, ColumnIndex).NumberFormat = value; } }
        public Alignment Alignment { get { return sheet.GetFormat(RowIndex, ColumnIndex).Alignment; } }
        public SpreadsheetFont Font { get { return sheet.GetFormat(RowIndex, ColumnIndex).Font; } }
    }
}
