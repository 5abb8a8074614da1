// Stand-in for the DevExpress type DevExpress.Xpf.Core.DXExpander (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Core {
    using System.Windows.Controls;
    /// <summary>A decorator that shows or hides its child.</summary>
    public class DXExpander : Decorator {
        public static readonly DependencyProperty IsExpandedProperty = DependencyProperty.Register("IsExpanded", typeof(bool), typeof(DXExpander), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsMeasure));
        public bool IsExpanded { get { return (bool)GetValue(IsExpandedProperty); } set { SetValue(IsExpandedProperty, value); } }
    }
}
