// Stand-in for the DevExpress type DevExpress.Xpf.Editors.CheckEdit (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors {
    using System.Windows.Controls;
    using System.Windows.Data;
    /// <summary>A check box editor, drawn as a check box showing Content; IsChecked is kept equal to the edit value (false at first).</summary>
    public class CheckEdit : BaseEdit {
        static CheckEdit() {
            EditValueProperty.OverrideMetadata(typeof(CheckEdit), new FrameworkPropertyMetadata(false));
            var box = new FrameworkElementFactory(typeof(CheckBox));
            box.SetBinding(ContentControl.ContentProperty, new Binding(nameof(Content)) { RelativeSource = RelativeSource.TemplatedParent });
            box.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, new Binding(nameof(IsChecked)) { RelativeSource = RelativeSource.TemplatedParent, Mode = BindingMode.TwoWay });
            TemplateProperty.OverrideMetadata(typeof(CheckEdit), new FrameworkPropertyMetadata(new ControlTemplate(typeof(CheckEdit)) { VisualTree = box }));
        }
        public static readonly DependencyProperty ContentProperty = DependencyProperty.Register("Content", typeof(object), typeof(CheckEdit), new PropertyMetadata(null));
        public object Content { get { return GetValue(ContentProperty); } set { SetValue(ContentProperty, value); } }
        /// <summary>Set from the check box or the caller, it becomes the edit value (where EditValueChanging cancels, it goes back to the edit value).</summary>
        public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register("IsChecked", typeof(bool?), typeof(CheckEdit),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => {
                var edit = (CheckEdit)d;
                if(Equals(edit.EditValue as bool?, e.NewValue)) return;
                edit.SetCurrentValue(EditValueProperty, e.NewValue);
                if(!Equals(edit.EditValue as bool?, e.NewValue)) edit.SetCurrentValue(IsCheckedProperty, edit.EditValue as bool?);
            }));
        public bool? IsChecked { get { return (bool?)GetValue(IsCheckedProperty); } set { SetValue(IsCheckedProperty, value); } }
        protected override void OnEditValueChanged(object oldValue, object newValue) {
            SetCurrentValue(IsCheckedProperty, newValue as bool?);
            base.OnEditValueChanged(oldValue, newValue);
        }
    }
}
