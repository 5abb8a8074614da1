// Stand-in for the DevExpress type DevExpress.Xpf.Spreadsheet.SpreadsheetControl (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Spreadsheet {
    using System.Windows.Controls;
    using DevExpress.Spreadsheet;
    /// <summary>Shows a workbook held in memory. An xlsx document is loaded as the cell values of its first sheet (through EPPlus), and its Document saves those values; saving the control itself to a stream needs the spreadsheet engine (formats, styles), which the stand-in does not have.</summary>
    public class SpreadsheetControl : Control {
        public SpreadsheetControl() { Document = new Workbook(); }
        public static readonly DependencyProperty BarManagerProperty = DependencyProperty.Register("BarManager", typeof(DevExpress.Xpf.Bars.BarManager), typeof(SpreadsheetControl), new PropertyMetadata(null));
        public static readonly DependencyProperty RibbonProperty = DependencyProperty.Register("Ribbon", typeof(Control), typeof(SpreadsheetControl), new PropertyMetadata(null));
        /// <summary>The bar manager whose bars show the control's commands.</summary>
        public DevExpress.Xpf.Bars.BarManager BarManager { get { return (DevExpress.Xpf.Bars.BarManager)GetValue(BarManagerProperty); } set { SetValue(BarManagerProperty, value); } }
        /// <summary>The ribbon that shows the control's commands (a control of the ribbon assembly, which builds on this one).</summary>
        public Control Ribbon { get { return (Control)GetValue(RibbonProperty); } set { SetValue(RibbonProperty, value); } }
        public IWorkbook Document { get; }
        public Worksheet ActiveWorksheet { get { return Document.Sheets[0]; } }
        public int UpdateLevel { get; private set; }
        public void BeginUpdate() { UpdateLevel++; }
        public void EndUpdate() { if(UpdateLevel > 0) UpdateLevel--; }
        /// <summary>Printing engine: not part of the stand-in, so no dialog is shown.</summary>
        public void ShowPrintDialog() { }
        public bool ShowFormulaBar { get; set; }
        /// <summary>The active worksheet's selected cell.</summary>
        public Cell ActiveCell { get { return ActiveWorksheet.SelectedCell; } }
        /// <summary>Replaces the active sheet's cells with the values of the document's first sheet.</summary>
        public void LoadDocument(byte[] document) {
            using(var package = new OfficeOpenXml.ExcelPackage(new System.IO.MemoryStream(document))) {
                var sheet = package.Workbook.Worksheets.Count > 0 ? package.Workbook.Worksheets[1] : null;
                ActiveWorksheet.Clear();
                if(sheet?.Dimension == null) return;
                foreach(var cell in sheet.Cells[sheet.Dimension.Address])
                    if(cell.Value != null) ActiveWorksheet.SetValue(cell.Start.Row - 1, cell.Start.Column - 1, cell.Value);
            }
        }
        Range selection;
        /// <summary>The selected range (the active cell when nothing else was selected).</summary>
        public Range Selection {
            get { return selection ?? (ActiveCell == null ? null : new Range(ActiveWorksheet, ActiveCell.RowIndex, ActiveCell.ColumnIndex, ActiveCell.RowIndex, ActiveCell.ColumnIndex)); }
            set { selection = value; if(value != null) ActiveWorksheet.SelectedCell = ActiveWorksheet.Cells[value.TopRowIndex, value.LeftColumnIndex]; SelectionChanged?.Invoke(this, EventArgs.Empty); }
        }
        /// <summary>The selected ranges (one here: no multiple selection).</summary>
        public System.Collections.Generic.IList<Range> GetSelectedRanges() { var s = Selection; return s == null ? new System.Collections.Generic.List<Range>() : new System.Collections.Generic.List<Range> { s }; }
        public event EventHandler SelectionChanged;
        /// <summary>Raised when another sheet becomes active; the stand-in shows one sheet, so it is not raised.</summary>
        public event EventHandler<ActiveSheetChangedEventArgs> ActiveSheetChanged;
        public void SaveDocument(System.IO.Stream stream, DocumentFormat format) { throw new NotSupportedException("The spreadsheet engine is not available."); }
        /// <summary>Removes a built-in shortcut; the stand-in has no built-in shortcuts.</summary>
        public void RemoveShortcutKey(System.Windows.Forms.Keys key, System.Windows.Forms.Keys modifier) { }
        /// <summary>The cell drawn at a point; the stand-in draws no cells, so there is none.</summary>
        public Cell GetCellFromPoint(System.Drawing.PointF point) { return null; }
        /// <summary>In-cell editor: not part of the stand-in, so there is nothing to open or close.</summary>
        public void OpenCellEditor(DevExpress.XtraSpreadsheet.CellEditorMode mode) { }
        public void CloseCellEditor(DevExpress.XtraSpreadsheet.CellEditorEnterValueMode mode) { }
    }
}
