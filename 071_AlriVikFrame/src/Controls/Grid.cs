/*
 * Configures a DevExpress grid with a TableViewEx table view and connects the view's events to the
 * command properties of GridControlBase. Enter commits the cell being edited through
 * HotkeyMonitor, row updates and new rows run UpdateCommand and AddRowCommand, and a row
 * double-click raises RowDoubleClick before running CurrentDoubleClickCommand.
 */
using DevExpress.Xpf.Grid;
using System.ComponentModel;
using System.Windows.Data;

namespace AlriVik.Frame.Controls
{
    public class Grid:GridControlBase
    {
        public Grid()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            var tview = new TableViewEx();
            tview.AllowColumnMoving = true;
            tview.AutoWidth = false;
            tview.EditFormColumnCount = 3;
            tview.EditFormShowMode = EditFormShowMode.Dialog;
            tview.ShowGroupPanel = false;
            tview.HighlightItemOnHover = true;
            tview.AllowConditionalFormattingMenu = true;
            tview.AllowSorting = AlriVik.Common.Config.AppSet.Instance.GridAllowSorting;
            tview.FontSize = AlriVik.Common.Config.AppSet.Instance.GridFontSize;

            this.HotkeyMonitor.Add(k => k == System.Windows.Input.Key.Return, () =>
            {
                tview.CommitEditing();
            });

            tview.SetRowIndicator();


            tview.UpdateRowEvent += (s, e) =>
            {
                UpdateCommand?.Execute(e);
            };
            tview.AddNewRowEvent += (s, e) =>
            {
                AddRowCommand?.Execute(e);
            };


            // Every key pressed in the view goes to the monitor, which runs each action whose
            // predicate matches.
            tview.PreviewKeyDown += (s, e) =>
            {
                this.HotkeyMonitor.KeyDown(e.Key);
            };

            tview.RowDoubleClick += (s, e) =>
            {
                this.OnRowDoubleClick(s, e);
                // The command receives an anonymous object holding the event args as arg and the
                // current item as n.
                CurrentDoubleClickCommand?.Execute(new { arg = e, n = this.CurrentItem });
            };


            this.SetBinding(Grid.SelectedItemProperty, new Binding("FocusedRow") { Mode = BindingMode.TwoWay, NotifyOnSourceUpdated = true });
            this.SetBinding(CurrentDoubleClickCommandProperty, new Binding("CurrentDoubleClickCommand"));
            this.View = tview;
        }

        /// <summary>
        /// Null when View has been replaced by another view type.
        /// </summary>
        public TableViewEx ViewTable { get => this.View as TableViewEx; }

    }
}
