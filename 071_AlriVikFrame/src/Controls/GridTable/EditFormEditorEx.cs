/*
 * Keeps DevExpress edit-form editors in step with their row object and exposes edit-form internals
 * of a table view. EditFormEditorEx subscribes to the row's PropertyChanged when loaded and
 * unsubscribes when unloaded. When its own field changes, it pushes the new value into the editor
 * found in its template. EditFormOwnerEx reads the view's non-public EditFormManager through
 * reflection and re-exposes two base members publicly.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.EditForm;

namespace AlriVik.Frame.Controls.GridTable
{
    /// <summary>
    /// 编辑表单编辑控制
    /// </summary>
    public class EditFormEditorEx : EditFormEditor
    {

        /// <summary>
        /// Set in OnApplyTemplate; while it is null, change events leave the editor alone.
        /// </summary>
        IBaseEdit Editor { get; set; }
        object RowObject { get; set; }
        PropertyInfo RowObjectPropertyInfo { get; set; }

        public EditFormEditorEx()
        {
            this.Loaded += this.EditFormEditorEx_Loaded;
            this.Unloaded += this.EditFormEditorEx_Unloaded;
        }

        private void EditFormEditorEx_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.EditFormCellData == null)
                return;
            var RowData = this.EditFormCellData.RowData.Source as DevExpress.Xpf.Grid.RowData;
            if (RowData == null)
                return;

            RowObject = RowData.Row;


            // Only rows that raise change notifications are tracked; other rows are never
            // refreshed by this class.
            if (RowObject is INotifyPropertyChanged)
            {
                // The property is looked up once per load so each change event reads it without a
                // new lookup; the -= before += keeps a single handler if Loaded fires more than
                // once.
                RowObjectPropertyInfo = RowObject.GetType().GetProperty(EditFormCellData.FieldName,
                    BindingFlags.Public | BindingFlags.Instance);
                ((INotifyPropertyChanged)RowObject).PropertyChanged -= this.EditFormEditorEx_PropertyChanged;
                ((INotifyPropertyChanged)RowObject).PropertyChanged += this.EditFormEditorEx_PropertyChanged;

            }
        }

        private void EditFormEditorEx_Unloaded(object sender, RoutedEventArgs e)
        {
            // Detaches from the row object captured on load so the row's event no longer holds a
            // reference to this editor.
            var notify = RowObject as INotifyPropertyChanged;
            if (notify != null)
                notify.PropertyChanged -= this.EditFormEditorEx_PropertyChanged;
        }

        private void EditFormEditorEx_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to the bound field update the editor; with FieldName "Price", a change
            // to "Name" is ignored.
            if (this.EditFormCellData.FieldName == e.PropertyName)
                if (Editor != null)
                    Editor.EditValue = RowObjectPropertyInfo.GetValue(RowObject);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Uses the content directly when it is already an editor, otherwise the template part
            // named PART_Editor; if neither is found, Editor is null.
            if (this.Content is IBaseEdit)
                Editor = (IBaseEdit)this.Content;
            else
                Editor = this.GetTemplateChild("PART_Editor") as IBaseEdit;
        }
    }

    public class EditFormOwnerEx : EditFormOwner, IEditFormOwner
    {

        private readonly ITableView TableView;

        DataViewBase DataView { get; }



        public EditFormOwnerEx(ITableView view) : base(view)
        {
            this.TableView = view;

            // EditFormManager is not public on DataViewBase, so it is read by reflection once here
            // and never refreshed afterwards.
            var t = typeof(DataViewBase).GetProperty("EditFormManager", BindingFlags.NonPublic | BindingFlags.Instance);
            DataView = TableView.ViewBase;

            EditFormManager = t.GetValue(DataView) as IEditFormManager;

        }
        public IEditFormManager EditFormManager
        {
            get;
            set;
        }


        /// <summary>
        /// new hides the base members with public ones that only forward to them.
        /// </summary>
        public new void OnInlineFormClosed(bool success)
        {
            base.OnInlineFormClosed(success);
        }

        public new IEnumerable<EditFormColumnSource> CreateEditFormColumnSource()
        {
            return base.CreateEditFormColumnSource();
        }
    }
}
