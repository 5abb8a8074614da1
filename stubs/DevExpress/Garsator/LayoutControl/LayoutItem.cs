// Stand-in for the DevExpress type DevExpress.Garsator.LayoutControl.LayoutItem (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.LayoutControl {
    using System.Windows.Controls;
    /// <summary>A labelled item of a layout control.</summary>
    public class LayoutItem : ContentControl {
        public VerticalAlignment LabelVerticalAlignment { get; set; }
        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register("Label", typeof(object), typeof(LayoutItem), new PropertyMetadata(null));
        public object Label { get { return GetValue(LabelProperty); } set { SetValue(LabelProperty, value); } }
        public DataTemplate LabelTemplate { get; set; }
    }
}
