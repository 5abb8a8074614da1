// Stand-in for the DevExpress type DevExpress.Garsator.Editors.LookUpEditBase (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Editors {
    using System.Linq;
    /// <summary>A drop-down editor over ItemsSource; ValueMember picks the edit value of an item, DisplayMember its text; SelectedItem is the item whose value is EditValue (null for typed text no item has).</summary>
    public class LookUpEditBase : PopupBaseEdit {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(object), typeof(LookUpEditBase), new PropertyMetadata(null));
        public object ItemsSource { get { return GetValue(ItemsSourceProperty); } set { SetValue(ItemsSourceProperty, value); } }
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(object), typeof(LookUpEditBase),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => { var edit = (LookUpEditBase)d; if(e.NewValue != null) edit.SetCurrentValue(EditValueProperty, edit.ValueOf(e.NewValue)); }));
        public object SelectedItem { get { return GetValue(SelectedItemProperty); } set { SetValue(SelectedItemProperty, value); } }
        object ValueOf(object item) { return string.IsNullOrEmpty(ValueMember) ? item : item.GetType().GetProperty(ValueMember)?.GetValue(item); }
        protected override void OnEditValueChanged(object oldValue, object newValue) {
            base.OnEditValueChanged(oldValue, newValue);
            SetCurrentValue(SelectedItemProperty, (ItemsSource as IEnumerable)?.Cast<object>().FirstOrDefault(m => m != null && Equals(ValueOf(m), newValue)));
        }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public bool AutoComplete { get; set; }
        public bool AllowNullInput { get; set; } = true;
    }
}
