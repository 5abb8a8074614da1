// Stand-in for the DevExpress type DevExpress.Spreadsheet.RowCollection (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Spreadsheet {
    /// <summary>The rows of a worksheet.</summary>
    public class RowCollection {
        /// <summary>Inserts an empty row at the index; the rows below move down one.</summary>
        public void Insert(int index) { sheet.InsertRow(index); }
        readonly Worksheet sheet;
        public RowCollection(Worksheet sheet) { this.sheet = sheet; }
        public Row this[int index] { get { return new Row(sheet, index); } }
        public void Remove(int index) { sheet.RemoveRow(index); }
    }
}
