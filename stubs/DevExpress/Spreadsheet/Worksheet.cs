// Stand-in for the DevExpress type DevExpress.Spreadsheet.Worksheet (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Spreadsheet {
    using System.Linq;
    /// <summary>A worksheet held in memory: values by row and column.</summary>
    public class Worksheet {
        readonly SortedDictionary<int, SortedDictionary<int, object>> rows = new SortedDictionary<int, SortedDictionary<int, object>>();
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
