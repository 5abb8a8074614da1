// Stand-in for the DevExpress type DevExpress.Xpf.LayoutControl.LayoutItem (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.LayoutControl {
    using System.Windows.Controls;
    /// <summary>A labelled item of a layout control: its Label (drawn by LabelTemplate) left of its content.</summary>
    public class LayoutItem : ContentControl {
        static LayoutItem() {
            var panel = new FrameworkElementFactory(typeof(DockPanel));
            var label = new FrameworkElementFactory(typeof(ContentPresenter));
            label.SetValue(DockPanel.DockProperty, Dock.Left);
            label.SetValue(MarginProperty, new Thickness(0, 0, 6, 0));
            label.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
            label.SetValue(ContentPresenter.ContentProperty, new TemplateBindingExtension(LabelProperty));
            label.SetBinding(ContentPresenter.ContentTemplateProperty, new System.Windows.Data.Binding(nameof(LabelTemplate)) { RelativeSource = System.Windows.Data.RelativeSource.TemplatedParent });
            panel.AppendChild(label);
            panel.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));
            TemplateProperty.OverrideMetadata(typeof(LayoutItem), new FrameworkPropertyMetadata(new ControlTemplate(typeof(LayoutItem)) { VisualTree = panel }));
        }
        /// <summary>
        /// The stub ignores this value and always docks the label left, vertically centred (set in
        /// the static constructor). In DevExpress, LabelVerticalAlignment sets where the label sits
        /// vertically.
        /// </summary>
        public VerticalAlignment LabelVerticalAlignment { get; set; }
        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register("Label", typeof(object), typeof(LayoutItem), new PropertyMetadata(null));
        public object Label { get { return GetValue(LabelProperty); } set { SetValue(LabelProperty, value); } }
        public DataTemplate LabelTemplate { get; set; }
    }
}
