// Stand-in for the DevExpress type DevExpress.Xpf.Editors.ListBoxEdit (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors {
    using System.Windows.Controls;
    /// <summary>A list box editor whose EditValue is its selection.</summary>
    public class ListBoxEdit : ListBox {
        public BaseListBoxEditStyleSettings StyleSettings { get; set; }
        /// <summary>Raised when the selected index changes.</summary>
        public event RoutedEventHandler SelectedIndexChanged;
        protected override void OnSelectionChanged(SelectionChangedEventArgs e) { base.OnSelectionChanged(e); SetCurrentValue(EditValueProperty, SelectedValue); SelectedIndexChanged?.Invoke(this, new RoutedEventArgs()); }
        /// <summary>
        /// EditValue is declared here and kept in step with WPF's SelectedValue in both directions,
        /// whereas the DevExpress ListBoxEdit derives from BaseEdit and inherits its EditValue
        /// rather than deriving from ListBox.
        /// </summary>
        public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register("EditValue", typeof(object), typeof(ListBoxEdit), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((ListBoxEdit)d).SetCurrentValue(SelectedValueProperty, e.NewValue)));
        public object EditValue { get { return GetValue(EditValueProperty); } set { SetValue(EditValueProperty, value); } }
        public bool AllowItemHighlighting { get; set; } = true;
        public string DisplayMember { get { return DisplayMemberPath; } set { DisplayMemberPath = value; } }
        public string ValueMember { get { return SelectedValuePath; } set { SelectedValuePath = value; } }
        protected override DependencyObject GetContainerForItemOverride() { return new ListBoxEditItem(); }
    }
}
