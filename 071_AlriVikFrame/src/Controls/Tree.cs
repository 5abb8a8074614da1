/*
 * Configures a DevExpress grid with a TreeViewEx tree view and connects it to the command
 * properties of GridControlBase. Enter commits editing, updated and new rows run UpdateCommand and
 * AddRowCommand, and a double-click raises RowDoubleClick and then runs CurrentDoubleClickCommand.
 * Edits in the dialog edit form are posted immediately.
 */
using DevExpress.Xpf.Grid;
using System.Windows.Data;

namespace AlriVik.Frame.Controls
{
    public class Tree:GridControlBase
    {
        public Tree()
        {
            var tview = new TreeViewEx();
            tview.AllowColumnMoving = true;
            tview.AutoWidth = false;
            tview.EditFormColumnCount = 3;
            tview.EditFormShowMode = EditFormShowMode.Dialog;
            tview.EditFormPostMode = EditFormPostMode.Immediate;
            tview.AllowConditionalFormattingMenu = true;
            tview.HighlightItemOnHover = true;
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

            tview.RowDoubleClick += (s, e) =>
            {
                this.OnRowDoubleClick(s, e);
                // The command argument holds the event args as arg and the current item as n.
                this.CurrentDoubleClickCommand?.Execute(new { arg = e, n = this.CurrentItem });
            };

            tview.PreviewKeyDown += (s, e) =>
            {
                this.HotkeyMonitor.KeyDown(e.Key);
            };

            // Grid.SelectedItemProperty is the dependency property inherited from the DevExpress
            // grid, so it applies to this Tree as well.
            this.SetBinding(Grid.SelectedItemProperty, new Binding("FocusedRow") { Mode = BindingMode.TwoWay, NotifyOnSourceUpdated = true });
            this.SetBinding(CurrentDoubleClickCommandProperty, new Binding("CurrentDoubleClickCommand"));
            this.View = tview;
        }

        /// <summary>
        /// Null if View is replaced by another view type.
        /// </summary>
        public TreeViewEx ViewTree { get => this.View as TreeViewEx; }

        

    }
}
