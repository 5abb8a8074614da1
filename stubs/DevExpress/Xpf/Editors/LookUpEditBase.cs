// Stand-in for the DevExpress type DevExpress.Xpf.Editors.LookUpEditBase (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors {
    using System.Linq;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    /// <summary>A drop-down editor over ItemsSource; ValueMember picks the edit value of an item, DisplayMember its text; SelectedItem is the item whose value is EditValue (null for typed text no item has).</summary>
    public class LookUpEditBase : PopupBaseEdit {
        /// <summary>Drawn as a combo box over ItemsSource showing DisplayMember, its selected item SelectedItem; text typed where IsTextEditable, matching no item, is the edit value; an edit value of null empties the box.
        /// Right of it a button for each of Buttons: hidden by its Visibility, showing its Content (else "..."), a click running its Command with its CommandParameter.</summary>
        static LookUpEditBase() {
            var button = new FrameworkElementFactory(typeof(Button));
            button.SetBinding(VisibilityProperty, new Binding(nameof(ButtonInfo.Visibility)));
            button.SetBinding(ContentControl.ContentProperty, new Binding(nameof(ButtonInfo.Content)) { TargetNullValue = "..." });
            button.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler((s, e) => {
                var info = (ButtonInfo)((Button)s).DataContext;
                if(info.Command?.CanExecute(info.CommandParameter) == true) info.Command.Execute(info.CommandParameter);
            }));
            var row = new FrameworkElementFactory(typeof(StackPanel));
            row.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            var buttons = new FrameworkElementFactory(typeof(ItemsControl));
            buttons.SetValue(DockPanel.DockProperty, Dock.Right);
            buttons.SetValue(ItemsControl.ItemsPanelProperty, new ItemsPanelTemplate(row));
            buttons.SetValue(ItemsControl.ItemTemplateProperty, new DataTemplate { VisualTree = button });
            buttons.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(Buttons)) { RelativeSource = RelativeSource.TemplatedParent });
            var panel = new FrameworkElementFactory(typeof(DockPanel));
            panel.AppendChild(buttons);
            var combo = new FrameworkElementFactory(typeof(ComboBox), "PART_Combo");
            foreach(var bound in new[] { (ItemsControl.ItemsSourceProperty, "ItemsSource"), (ItemsControl.DisplayMemberPathProperty, "DisplayMember"), (ComboBox.IsEditableProperty, "IsTextEditable"), (Selector.SelectedItemProperty, "SelectedItem") })
                combo.SetBinding(bound.Item1, new Binding(bound.Item2) { RelativeSource = RelativeSource.TemplatedParent, Mode = bound.Item2 == "SelectedItem" ? BindingMode.TwoWay : BindingMode.OneWay });
            combo.AddHandler(TextBoxBase.TextChangedEvent, new TextChangedEventHandler((s, e) => {
                var box = (ComboBox)s;
                var edit = (LookUpEditBase)box.TemplatedParent;
                if(box.IsEditable && box.SelectedItem == null && (edit.EditValue?.ToString() ?? "") != box.Text) edit.SetCurrentValue(EditValueProperty, box.Text);
            }));
            panel.AppendChild(combo);
            TemplateProperty.OverrideMetadata(typeof(LookUpEditBase), new FrameworkPropertyMetadata(new ControlTemplate(typeof(LookUpEditBase)) { VisualTree = panel }));
        }
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(object), typeof(LookUpEditBase), new PropertyMetadata(null, (d, e) => ((LookUpEditBase)d).SelectItemOf(((LookUpEditBase)d).EditValue)));
        public object ItemsSource { get { return GetValue(ItemsSourceProperty); } set { SetValue(ItemsSourceProperty, value); } }
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(object), typeof(LookUpEditBase),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => { var edit = (LookUpEditBase)d; if(e.NewValue != null) edit.SetCurrentValue(EditValueProperty, edit.ValueOf(e.NewValue)); }));
        public object SelectedItem { get { return GetValue(SelectedItemProperty); } set { SetValue(SelectedItemProperty, value); } }
        object ValueOf(object item) { return string.IsNullOrEmpty(ValueMember) ? item : item.GetType().GetProperty(ValueMember)?.GetValue(item); }
        protected override void OnEditValueChanged(object oldValue, object newValue) {
            base.OnEditValueChanged(oldValue, newValue);
            SelectItemOf(newValue);
            if(newValue == null && GetTemplateChild("PART_Combo") is ComboBox box) box.Text = "";
        }
        void SelectItemOf(object value) { SetCurrentValue(SelectedItemProperty, (ItemsSource as IEnumerable)?.Cast<object>().FirstOrDefault(m => m != null && Equals(ValueOf(m), value))); }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public bool AutoComplete { get; set; }
        public bool AllowNullInput { get; set; } = true;
    }
}
