/*
 * Hosts a DevExpress spreadsheet in a themed WPF window for designing report sheets, with its view
 * model taken from DataContext. The constructor removes the control's built-in Ctrl+S shortcut and
 * wires key and drag-drop handlers. Left Ctrl+S passes the view model's DocMemory() result to its
 * DocSaved callback. Dragging moves the selection and cell editor to the cell under the pointer,
 * and dropping a string writes it into that cell.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Spreadsheet;
using DevExpress.Xpf.Core;
using DevExpress.XtraSpreadsheet;

namespace Module.ReportXlsx.Components.ReportDesign
{
    /// <summary>
    /// ReportDesignPage.xaml 的交互逻辑
    /// </summary>
    public partial class ReportDesignPage : ThemedWindow
    {
        /// <summary>
        /// Uses an "as" cast, so this is null when DataContext holds any other type.
        /// </summary>
        private ReportDesignPageViewModel VM => DataContext as ReportDesignPageViewModel;

        public DevExpress.Xpf.Spreadsheet.SpreadsheetControl Spreadsheet => spreadsheetControl1;

        public ReportDesignPage()
        {
            InitializeComponent();
            ThemeManager.SetTheme(this, DevExpress.Xpf.Core.Theme.VS2017Light);

            // Without this, the control would run its own Ctrl+S handling alongside the save in
            // PreviewKeyDown.
            Spreadsheet.RemoveShortcutKey(System.Windows.Forms.Keys.S, System.Windows.Forms.Keys.Control);

            spreadsheetControl1.AllowDrop = true;
            spreadsheetControl1.PreviewKeyDown += Spreadsheet_PreviewKeyDown;
            spreadsheetControl1.Drop += Spreadsheet_Drop;
            spreadsheetControl1.DragOver += Spreadsheet_DragOver;
        }

        private void Spreadsheet_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only left Ctrl is checked, so right Ctrl+S does nothing here.
            if (e.Key == Key.S && Keyboard.IsKeyDown(Key.LeftCtrl))
            {
                // Because of the null-conditional call, DocMemory() runs only when a DocSaved
                // handler is set.
                VM.DocSaved?.Invoke(VM.DocMemory());
            }
        }

        private void Spreadsheet_DragOver(object sender, DragEventArgs e)
        {
            try
            {
                Point point = e.GetPosition(this.spreadsheetControl1);

                var cell = this.spreadsheetControl1.GetCellFromPoint(
                    new System.Drawing.PointF((float)point.X, (float)point.Y));
                // Runs on every DragOver event and commits any open edit first.
                this.spreadsheetControl1.CloseCellEditor(CellEditorEnterValueMode.Default);
                // Skipping the current active cell keeps the editor from reopening while the
                // pointer stays on one cell.
                if (cell != null &&
                    this.spreadsheetControl1.ActiveCell != cell)
                {
                    this.spreadsheetControl1.ActiveWorksheet.SelectedCell = cell;
                    this.spreadsheetControl1.OpenCellEditor(CellEditorMode.Edit);
                }
            }
            catch (Exception ex)
            {
                // Hit-test and editor errors are only logged, so the drag continues.
                System.Console.WriteLine(ex.ToString());
            }

        }

        private void Spreadsheet_Drop(object sender, DragEventArgs e)
        {
            DataObject tagData = (DataObject)e.Data;
            // Payloads without a string format are ignored.
            if (tagData.GetDataPresent(typeof(System.String)))
            {
                System.String str = tagData.GetData(typeof(System.String)) as System.String;

                Point point = e.GetPosition(this.spreadsheetControl1);

                var cell = this.spreadsheetControl1.GetCellFromPoint(
                    new System.Drawing.PointF((float)point.X, (float)point.Y));
                if (cell != null)
                {
                    cell.SetValue(str);
                }
            }
        }
    }
}
