// Stand-in for the DevExpress type DevExpress.Spreadsheet.ColumnCollection (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Spreadsheet {
    /// <summary>The columns of a worksheet.</summary>
    public class ColumnCollection {
        readonly Worksheet sheet;
        public ColumnCollection(Worksheet sheet) { this.sheet = sheet; }
        public int LastUsedIndex { get { return sheet.LastUsedColumnIndex; } }
        /// <summary>Fits the columns' widths to their text; the stand-in lays nothing out, so there are no widths to fit.</summary>
        public void AutoFit(int firstColumnIndex, int lastColumnIndex) { }
    }
}
