/*
 * Code-behind for a risk dialog window whose DataGridSource grid is edited mostly from the
 * keyboard. Key and mouse handlers go through EnterEditMode, which starts editing only when the
 * row was already stored in _selectedDataGridRow. So the first click or navigation onto a row
 * selects it, and the next click or Space edits it. Return or Tab on the last data row calls
 * AddNewRow, which asks the grid's IDataGridBase context for a new item and moves the selection to
 * it. Delete with every row selected goes to DeleteAllRows, closing is cancelled while the
 * RiskDlgVM assertion fails, and two static helpers search the visual tree downward and upward.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using WeltaTix.Controls.Buttons.ToggleButtons.View;
using WeltaTix.Controls.Dialogs.RiskDlg.ViewModel;

namespace WeltaTix.Controls.Dialogs.RiskDlg.View
{
    /// <summary>
    /// Interaction logic for RiskDlgView.xaml
    /// </summary>
    public partial class RiskDlgView : Window
    {
        /// <summary>
        /// The row stored by a key-up navigation or by the last EnterEditMode call; a click or
        /// Space on this same row enters edit mode.
        /// </summary>
        private DataGridRow _selectedDataGridRow = null;

        public RiskDlgView()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Searches depth-first below depObj and returns every descendant of type T in visit order,
        /// parents before their children; depObj itself is never included, and null gives an empty
        /// list.
        /// </summary>
        public static List<T> FindChildrenByType<T>(DependencyObject depObj) where T : DependencyObject
        {
            var children = new List<T>();

            if (depObj != null)
            {
                for (int i = 0; i <= VisualTreeHelper.GetChildrenCount(depObj) - 1; i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);

                    if (child != null && child is T)
                        children.Add((T)child);

                    children.AddRange(FindChildrenByType<T>(child));
                }
            }

            return children;
        }

        /// <summary>
        /// Walks up from depObj's parent and returns the nearest ancestor of type T, or null at the
        /// top of the tree; depObj itself is never returned, so callers test it first.
        /// </summary>
        public static T FindParentByType<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj != null)
            {
                DependencyObject parent = VisualTreeHelper.GetParent(depObj);
                if (parent != null && parent is T)
                {
                    return (T)parent;
                }
                else
                {
                    return FindParentByType<T>(parent);
                }
            }

            return default(T);
        }

        /// <summary>
        /// The parent of a cell's content is its DataGridCell; when the row has no generated
        /// content, null is returned.
        /// </summary>
        public DataGridCell GetDataGridCell(DataGridCellInfo cellInfo)
        {
            var cellContent = cellInfo.Column.GetCellContent(cellInfo.Item);
            if (cellContent != null)
                return (DataGridCell)cellContent.Parent;

            return null;
        }

        /// <summary>
        /// A click on an element whose DataContext is a FolderToggleButtonView is left to that
        /// toggle; any other click may begin editing.
        /// </summary>
        private void DataGridSource_OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if(!(e.OriginalSource is FrameworkElement) || !((e.OriginalSource as FrameworkElement).DataContext is FolderToggleButtonView))
                EnterEditMode(sender, e);
        }

        private void DataGridSource_PreviewOnKeyDown(object sender, KeyEventArgs e)
        {
            // Space flips the first folder toggle found under the focused element; when there is
            // none, Space acts like a click and tries to begin editing.
            if (e.Key == Key.Space)
            {
               var items = FindChildrenByType<FolderToggleButtonView>(e.OriginalSource as DependencyObject);
               if(FindChildrenByType<FolderToggleButtonView>(e.OriginalSource as DependencyObject).Count > 0)
               {
                  items[0].Enabled = !items[0].Enabled;
               }
               else
               {
                  e.Handled = EnterEditMode(sender, e);
               }
            }

            // Tab, or Return without Shift, on the last data row adds a row in two cases: when
            // leaving the last column of a row whose details are collapsed, or when leaving the
            // element named RowDetailsTemplate_LastCell in visible details.
            if (e.Key == Key.Tab ||
                (e.Key == Key.Return &&
                 !Keyboard.IsKeyDown(Key.LeftShift) &&
                 !Keyboard.IsKeyDown(Key.RightShift)))
            {
               var row = DataGridRow.GetRowContainingElement(GetDataGridCell(DataGridSource.CurrentCell));
               // The item just before the final entry counts as the last data row; with 5 items,
               // rowIndex must be 3.
               int lastrow = DataGridSource.Items.Count - 2;
               int rowIndex = DataGridSource.Items.IndexOf(DataGridSource.CurrentCell.Item);
               if ((rowIndex == lastrow) && 
                   (((DataGridSource.Columns[DataGridSource.Columns.Count-1] == DataGridSource.CurrentCell.Column) && row != null && row.DetailsVisibility == Visibility.Collapsed) ||
                    (row != null && row.DetailsVisibility == Visibility.Visible && Keyboard.FocusedElement is FrameworkElement && (Keyboard.FocusedElement as FrameworkElement).Name == "RowDetailsTemplate_LastCell")))
               {
                  AddNewRow(e);
               }
            }

           // AddNewRow marks the event handled, so this step is skipped after a new row. Plain
           // Return moves focus to the next element, while Shift+Return or Return on a
           // ComboBoxItem is left to the control.
           if (e.Key == Key.Return && !e.Handled)
           {
              UIElement uiElement = e.OriginalSource as UIElement;
              var commitCombobox = (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift)) || uiElement is ComboBoxItem;
              if (!commitCombobox)
              {
                 e.Handled = true;
                 uiElement.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
              }
           }

           // The distinct items behind the selected cells give the number of selected rows. When
           // that number reaches the context's ItemCount, all rows are removed at once and the key
           // is consumed; otherwise the key is left unhandled.
           if (e.Key == Key.Delete)
           {
            var distinctSelectedItems = DataGridSource.SelectedCells.Select(x => x.Item).Distinct();

            if (distinctSelectedItems.Count() >= (DataGridSource.DataContext as IDataGridBase).ItemCount()) {
               (DataGridSource.DataContext as IDataGridBase).DeleteAllRows();
               e.Handled = true;
            }
         }
      }

        /// <summary>
        /// Makes the new item current in the first column, then moves the row selection from index
        /// Count-3 to Count-2; with 6 items after adding, row 3 is deselected and row 4 is
        /// selected.
        /// </summary>
        private void AddNewRow(KeyEventArgs e)
        {
            var newItem = (DataGridSource.DataContext as IDataGridBase).AddNewItem();
            DataGridSource.CurrentColumn = DataGridSource.Columns[0];
            DataGridSource.CurrentItem = newItem;
            
            // ContainerFromIndex returns null if the row has not been generated yet, so the new
            // row is scrolled into view and layout is updated before the rows are fetched.
            DataGridSource.ScrollIntoView(newItem);
            DataGridSource.UpdateLayout();
            DataGridRow row = (DataGridRow)DataGridSource.ItemContainerGenerator.ContainerFromIndex(DataGridSource.Items.Count - 3);
            if (row != null)
                row.IsSelected = false;

            row = (DataGridRow)DataGridSource.ItemContainerGenerator.ContainerFromIndex(DataGridSource.Items.Count - 2);
            if (row != null)
                row.IsSelected = true;

            e.Handled = true;
        }

        /// <summary>
        /// Only the arrow keys, Tab and plain Return store a row, so after navigating onto a row, a
        /// single click or Space edits it.
        /// </summary>
        private void DataGridSource_OnKeyUp(object sender, KeyEventArgs e)
        {
            if (!(e.Key != Key.Up && e.Key != Key.Down && e.Key != Key.Left && e.Key != Key.Right && e.Key != Key.Tab) ||
               (e.Key == Key.Return && !Keyboard.IsKeyDown(Key.LeftShift) && !Keyboard.IsKeyDown(Key.RightShift)))
            {
                var row = FindParentByType<DataGridRow>((DependencyObject)e.OriginalSource);
                if (row != null)
                    _selectedDataGridRow = row;
            }
        }

        /// <summary>
        /// Returns true only when a TextBox or ComboBox in the cell received focus. Past the null
        /// check, the row is stored in every case so the next call can compare against it.
        /// </summary>
        private bool EnterEditMode(object sender, RoutedEventArgs e)
        {
            bool Result = false;

            if (e.OriginalSource == null) return Result;

            var row = e.OriginalSource is DataGridRow ? e.OriginalSource as DataGridRow : FindParentByType<DataGridRow>((DependencyObject)e.OriginalSource);
           var cell = e.OriginalSource is DataGridCell ? e.OriginalSource as DataGridCell : FindParentByType<DataGridCell>((DependencyObject)e.OriginalSource);

            if (cell != null && row != null && _selectedDataGridRow == row)
            {
                // A TextBox that is already editing, or a CheckBox, handles its own input, so no
                // edit is started.
                if (cell.IsEditing && e.OriginalSource is TextBox || 
                   e.OriginalSource is CheckBox ) return Result;
                DataGridSource.BeginEdit(e);
                var tb = FindChildrenByType<TextBox>(cell);
                if (tb.Count > 0)
                {
                    tb[0].Focus();
                    tb[0].SelectAll();
                    Result = true;
                }
                // A ComboBox cell opens its drop-down at once; when a cell holds both controls,
                // the ComboBox ends up with focus.
                var combo = FindChildrenByType<ComboBox>(cell);
                if (combo.Count > 0)
                {
                    combo[0].Focus();
                    combo[0].IsDropDownOpen = true;
                    Result = true;
                }
            }
            _selectedDataGridRow = row;

            return Result;
        }

        /// <summary>
        /// Double-clicking a writable TextBox opens the context's text-edit dialog on its text and
        /// writes the result back only when the dialog returns true. Exceptions are caught, and the
        /// text stays as it was.
        /// </summary>
        private void DataGridSource_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                var textbox = FindParentByType<TextBox>(e.OriginalSource as DependencyObject);
                if (textbox != null && !textbox.IsReadOnly)
                {
                    var arg = textbox.Text;
                    if ((DataGridSource.DataContext as IDataGridBase).OpenEditTextDlg(ref arg))
                    {
                        textbox.Text = arg;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Closing is cancelled whenever AssertionOK returns false.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var AllOk = (DataContext as RiskDlgVM).AssertionOK();
            if(e != null)
              e.Cancel = !AllOk;
        }
     }
}
