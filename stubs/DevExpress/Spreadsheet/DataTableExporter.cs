// Stand-in for the DevExpress type DevExpress.Spreadsheet.Export.DataTableExporter (vendor library, not served).
using System;
namespace DevExpress.Spreadsheet.Export {
    /// <summary>A cell value that could not be put into its table column.</summary>
    public class CellValueConversionErrorEventArgs : EventArgs {
        public CellValueConversionErrorEventArgs(Cell cell, Exception error) { Cell = cell; Error = error; }
        public Cell Cell { get; }
        public Exception Error { get; }
        /// <summary>What the export does next: it stops unless a handler says otherwise.</summary>
        public DataTableExporterAction Action { get; set; }
    }
    /// <summary>What an export does after a cell that could not be converted.</summary>
    public enum DataTableExporterAction { Stop, Continue }
}
namespace DevExpress.Spreadsheet.Export {
    /// <summary>Copies a range's rows (after the header row when there is one) into a table, up to a cell that can't be converted unless a handler goes on.</summary>
    public class DataTableExporter {
        readonly Worksheet sheet; readonly Range range; readonly System.Data.DataTable table; readonly bool hasHeaders;
        public DataTableExporter(Worksheet sheet, Range range, System.Data.DataTable table, bool rangeHasHeaders) { this.sheet = sheet; this.range = range; this.table = table; hasHeaders = rangeHasHeaders; }
        public event EventHandler<CellValueConversionErrorEventArgs> CellValueConversionError;
        public void Export() {
            for(int r = range.TopRowIndex + (hasHeaders ? 1 : 0); r <= range.BottomRowIndex; r++) {
                var row = table.NewRow();
                for(int c = 0; c < table.Columns.Count && range.LeftColumnIndex + c <= range.RightColumnIndex; c++) {
                    var value = sheet.GetValue(r, range.LeftColumnIndex + c);
                    try { row[c] = value == null ? (object)DBNull.Value : Convert.ChangeType(value, table.Columns[c].DataType); }
                    catch(Exception ex) when(ex is FormatException || ex is InvalidCastException || ex is OverflowException) {
                        var args = new CellValueConversionErrorEventArgs(sheet.Cells[r, range.LeftColumnIndex + c], ex);
                        CellValueConversionError?.Invoke(this, args);
                        if(args.Action == DataTableExporterAction.Stop) return;
                    }
                }
                table.Rows.Add(row);
            }
        }
    }
}
