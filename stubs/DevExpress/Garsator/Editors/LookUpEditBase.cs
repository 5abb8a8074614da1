// Stand-in for the DevExpress type DevExpress.Garsator.Editors.LookUpEditBase (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Editors {
    /// <summary>A drop-down editor over ItemsSource; ValueMember picks the edit value of an item, DisplayMember its text.</summary>
    public class LookUpEditBase : PopupBaseEdit {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(object), typeof(LookUpEditBase), new PropertyMetadata(null));
        public object ItemsSource { get { return GetValue(ItemsSourceProperty); } set { SetValue(ItemsSourceProperty, value); } }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public bool AutoComplete { get; set; }
        public bool AllowNullInput { get; set; } = true;
        public bool IsTextEditable { get; set; } = true;
    }
}
