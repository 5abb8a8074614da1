// Stand-in for the DevExpress type DevExpress.Spreadsheet.Worksheet (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Spreadsheet {
    using System.Linq;
    /// <summary>A worksheet held in memory: values by row and column.</summary>
    public class Worksheet {
        /// <summary>The name of the sheet in its workbook.</summary>
        public string Name { get; set; } = "Sheet1";
        internal int LastUsedRowIndex { get { return rows.Where(r => r.Value.Count > 0).Select(r => r.Key).DefaultIfEmpty(-1).Max(); } }
        /// <summary>From A1 to the last row and column that hold values.</summary>
        public Range GetDataRange() { return new Range(this, 0, 0, System.Math.Max(0, LastUsedRowIndex), System.Math.Max(0, LastUsedColumnIndex)); }
        /// <summary>Keeps the rows above and including the index in view (0: the first row).</summary>
        public void FreezeRows(int rowIndex) { ActiveView.FrozenRows = rowIndex + 1; }
        /// <summary>Writes the table's values from the given cell on (with the column names first when asked).</summary>
        public void Import(System.Data.DataTable table, bool addHeader, int firstRowIndex, int firstColumnIndex) {
            int row = firstRowIndex;
            if(addHeader) { for(int c = 0; c < table.Columns.Count; c++) SetValue(row, firstColumnIndex + c, table.Columns[c].ColumnName); row++; }
            foreach(System.Data.DataRow r in table.Rows) { for(int c = 0; c < table.Columns.Count; c++) SetValue(row, firstColumnIndex + c, r[c] == System.DBNull.Value ? null : r[c]); row++; }
        }
        /// <summary>An empty table with one text column per column of the range (named from its first row when asked).</summary>
        public System.Data.DataTable CreateDataTable(Range range, bool rangeHasHeaders) {
            var table = new System.Data.DataTable();
            for(int c = range.LeftColumnIndex; c <= range.RightColumnIndex; c++) {
                var name = rangeHasHeaders ? GetValue(range.TopRowIndex, c)?.ToString() : null;
                table.Columns.Add(string.IsNullOrEmpty(name) || table.Columns.Contains(name) ? "Column" + (c - range.LeftColumnIndex + 1) : name, typeof(string));
            }
            return table;
        }
        /// <summary>Copies the range's rows into the table when Export runs.</summary>
        public DevExpress.Spreadsheet.Export.DataTableExporter CreateDataTableExporter(Range range, System.Data.DataTable table, bool rangeHasHeaders) { return new DevExpress.Spreadsheet.Export.DataTableExporter(this, range, table, rangeHasHeaders); }
        readonly SortedDictionary<int, SortedDictionary<int, object>> rows = new SortedDictionary<int, SortedDictionary<int, object>>();
        internal class CellFormat { public string NumberFormat = ""; public readonly Alignment Alignment = new Alignment(); public readonly SpreadsheetFont Font = new SpreadsheetFont(); }
        readonly Dictionary<long, CellFormat> formats = new Dictionary<long, CellFormat>();
        internal CellFormat GetFormat(int row, int column) {
            long key = ((long)row << 32) | (uint)column;
            if(!formats.TryGetValue(key, out var f)) formats[key] = f = new CellFormat();
            return f;
        }
        public Worksheet() { Rows = new RowCollection(this); Columns = new ColumnCollection(this); Cells = new CellCollection(this); Range = new RangeProvider(this); }
        public RowCollection Rows { get; }
        public ColumnCollection Columns { get; }
        public CellCollection Cells { get; }
        /// <summary>Ranges by A1-style reference.</summary>
        public RangeProvider Range { get; }
        /// <summary>How the sheet is shown.</summary>
        public WorksheetView ActiveView { get; } = new WorksheetView();
        /// <summary>The selected cell.</summary>
        public Cell SelectedCell { get; set; }
        internal int LastUsedColumnIndex { get { return rows.Values.SelectMany(r => r.Keys).DefaultIfEmpty(-1).Max(); } }
        internal object GetValue(int row, int column) { return rows.TryGetValue(row, out var r) && r.TryGetValue(column, out var v) ? v : null; }
        internal void SetValue(int row, int column, object value) {
            if(!rows.TryGetValue(row, out var r)) rows[row] = r = new SortedDictionary<int, object>();
            r[column] = value;
        }
        internal void InsertRow(int index) { Shift(index, 1); }
        internal void Clear() { rows.Clear(); SelectedCell = null; }
        internal void RemoveRow(int index) { rows.Remove(index); Shift(index + 1, -1); }
        internal void CopyRow(int from, int to) {
            rows.Remove(to);
            if(rows.TryGetValue(from, out var r)) rows[to] = new SortedDictionary<int, object>(r);
        }
        void Shift(int fromIndex, int by) {
            foreach(var key in (by > 0 ? rows.Keys.Reverse() : rows.Keys).Where(k => k >= fromIndex).ToList()) {
                rows[key + by] = rows[key];
                rows.Remove(key);
            }
        }
        /// <summary>The cells whose text contains the given text, row by row.</summary>
        public IEnumerable<Cell> Search(string text) {
            return rows.SelectMany(r => r.Value.Where(c => c.Value != null && c.Value.ToString().Contains(text)).Select(c => new Cell(this, r.Key, c.Key))).ToList();
        }
    }
}
