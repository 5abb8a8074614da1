// Stand-in for the DevExpress type DevExpress.Xpf.Grid.LightweightCellEditor (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Grid {
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Threading;
    using DevExpress.Xpf.Core.Native;
    using DevExpress.Xpf.Editors;
    using DevExpress.Xpf.Editors.Helpers;
    using DevExpress.Xpf.Editors.Settings;
    /// <summary>A grid cell (its DataContext the drawn row): shows the cell's value as text (a look-up column's display text; a ButtonEditSettings column with its button, which raises DefaultButtonClick), a bool value or a CheckEditSettings column as a check box posted when clicked, and in the tree column the node's indent, expand button and, with ShowCheckboxes, check box. A click on a cell of the current row or F2 opens the column's editor (a registered editor, a combo box for a look-up, a button editor, else a text editor), which Enter or leaving the cell posts and Escape drops.</summary>
    public class LightweightCellEditor : ContentControl {
        readonly DataViewBase view;
        readonly ColumnBase column;
        BaseEdit editor;
        Border editorBorder;
        bool isCheck;
        internal LightweightCellEditor(DataViewBase view, ColumnBase column) {
            this.view = view;
            this.column = column;
            Loaded += (s, e) => { view.CellsChanged -= Update; view.CellsChanged += Update; Update(); };
            Unloaded += (s, e) => { view.CellsChanged -= Update; Close(); };
            DataContextChanged += (s, e) => { Close(); Update(); };
            PreviewMouseLeftButtonDown += (s, e) => {
                if (e.ClickCount == 1 && editor == null && LayoutHelper.FindAmongParents<ButtonBase>(e.OriginalSource as DependencyObject, this) == null && Equals(view.DataControl?.CurrentItem, view.RowOf(DataContext)))
                    Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(ShowEditor));
            };
            PreviewKeyDown += (s, e) => {
                if (e.Key == Key.Enter) { Commit(); e.Handled = true; }
                else if (e.Key == Key.Escape) { Close(); e.Handled = true; }
            };
            LostKeyboardFocus += (s, e) => Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() => { if (editor != null && !IsKeyboardFocusWithin) Commit(); }));
        }
        /// <summary>Draws the cell's value again (not while its editor is open).</summary>
        void Update() {
            if (editor != null) return;
            var item = DataContext;
            var value = item == null ? null : view.GetCellValue(item, column);
            FrameworkElement shown;
            isCheck = value is bool || column.EditSettings is CheckEditSettings;
            if (isCheck) {
                var box = new CheckBox { IsChecked = value as bool?, IsEnabled = view.CanEdit(column), VerticalAlignment = VerticalAlignment.Center };
                box.Click += (s, e) => Check(box);
                shown = box;
            } else {
                shown = new TextBlock { Text = DataViewBase.DisplayText(column, value), VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(2, 0, 2, 0) };
                if (column.EditSettings?.GetType() == typeof(ButtonEditSettings)) {
                    var panel = new DockPanel();
                    var button = new Button { Content = "..." };
                    DockPanel.SetDock(button, Dock.Right);
                    button.Click += (s, e) => { view.MakeCurrent(DataContext); ((ButtonEditSettings)column.EditSettings).RaiseDefaultButtonClick(this); };
                    panel.Children.Add(button);
                    panel.Children.Add(shown);
                    shown = panel;
                }
            }
            Content = item is TreeListNode node && view.IsTreeColumn(column) ? TreeParts(node, shown) : shown;
        }
        /// <summary>The tree column: indent by level, a button that expands or collapses the node, the node's check box (with the view's AllowRecursiveNodeChecking, the user's click sets its children and parents too).</summary>
        FrameworkElement TreeParts(TreeListNode node, FrameworkElement shown) {
            var panel = new DockPanel { Margin = new Thickness(node.Level * 16, 0, 0, 0) };
            var toggle = new Button { Content = node.IsExpanded ? "-" : "+", Width = 16, Visibility = node.HasChildren ? Visibility.Visible : Visibility.Hidden };
            toggle.Click += (s, e) => node.IsExpanded = !node.IsExpanded;
            panel.Children.Add(toggle);
            if ((view as TreeListView)?.ShowCheckboxes == true) {
                var check = new CheckBox { IsEnabled = node.IsCheckBoxEnabled, VerticalAlignment = VerticalAlignment.Center };
                check.SetBinding(ToggleButton.IsCheckedProperty, new Binding(nameof(TreeListNode.IsChecked)) { Source = node, Mode = BindingMode.TwoWay });
                check.Click += (s, e) => ((TreeListView)view).OnUserChecked(node);
                panel.Children.Add(check);
            }
            panel.Children.Add(shown);
            return panel;
        }
        /// <summary>A clicked check box: ShowingEditor may cancel, else its value is posted (a refused value is shown as the tool tip).</summary>
        void Check(CheckBox box) {
            var item = DataContext;
            view.MakeCurrent(item);
            ToolTip = view.RaiseShowingEditor(item, column) ? view.PostCell(item, column, box.IsChecked) : null;
            Update();
        }
        /// <summary>Opens the column's editor on the cell's value, after ShowingEditor; raises ShownEditor.</summary>
        internal void ShowEditor() {
            var item = DataContext;
            if (editor != null || item == null || isCheck || !IsLoaded || !view.CanEdit(column)) return;
            if (view.activeCell != null && view.activeCell != this) { view.activeCell.Commit(); view.activeCell?.Close(); }
            view.MakeCurrent(item);
            if (!view.RaiseShowingEditor(item, column)) return;
            editor = CreateEditor();
            editor.EditValue = view.GetCellValue(item, column);
            editor.Loaded += (s, e) => {
                var box = Find<TextBox>((DependencyObject)s);
                if (box != null) { box.Focus(); box.SelectAll(); }
                else (Find<ComboBox>((DependencyObject)s) ?? (Control)s).Focus();
            };
            Content = editorBorder = new Border { Child = editor, BorderThickness = new Thickness(1) };
            view.SetActiveEditor(this, editor);
            view.OnShownEditor(item, column, editor);
        }
        BaseEdit CreateEditor() {
            var settings = column.EditSettings;
            var edit = settings == null ? null : EditorSettingsProvider.Default.CreateEditor(settings.GetType()) as BaseEdit;
            if (edit != null) edit.Settings = settings;
            else if (settings is LookUpEditSettingsBase) edit = new ComboBoxEdit();
            else if (settings?.GetType() == typeof(ButtonEditSettings)) edit = new ButtonEdit();
            else edit = new TextEdit();
            if (settings is LookUpEditSettingsBase look && edit is LookUpEditBase lookEdit) {
                lookEdit.DisplayMember = look.DisplayMember;
                lookEdit.ValueMember = look.ValueMember;
                lookEdit.IsTextEditable = look.IsTextEditable;
                lookEdit.ItemsSource = look.ItemsSource;
            }
            if (settings is ButtonEditSettings button && edit is ButtonEdit buttonEdit) buttonEdit.DefaultButtonClick += (s, e) => button.RaiseDefaultButtonClick(buttonEdit);
            return edit;
        }
        static T Find<T>(DependencyObject d) where T : UIElement {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(d); i++) {
                var child = VisualTreeHelper.GetChild(d, i);
                var found = child is T t && t.IsVisible ? t : Find<T>(child);
                if (found != null) return found;
            }
            return null;
        }
        /// <summary>Posts the editor's value and closes it; a refused value keeps it open, framed red with the error as its tool tip.</summary>
        internal void Commit() {
            if (editor == null) return;
            var error = view.PostCell(DataContext, column, editor.EditValue);
            if (error == null) { Close(); return; }
            editorBorder.BorderBrush = Brushes.Red;
            editorBorder.ToolTip = error;
        }
        /// <summary>Closes the editor without posting; raises HiddenEditor.</summary>
        internal void Close() {
            if (editor == null) return;
            var closed = editor;
            editor = null;
            if (view.activeCell == this) view.SetActiveEditor(null, null);
            view.OnHiddenEditor(DataContext, column, closed);
            Update();
        }
    }
}
