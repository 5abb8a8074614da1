// Stand-in for the DevExpress type DevExpress.Xpf.Core.WaitIndicator (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Core {
    using System.Windows.Controls;
    /// <summary>A busy indicator with a caption in Content.</summary>
    public class WaitIndicator : ContentControl {
        public static readonly DependencyProperty DeferedVisibilityProperty = DependencyProperty.Register("DeferedVisibility", typeof(bool), typeof(WaitIndicator), new PropertyMetadata(false));
        public bool DeferedVisibility { get { return (bool)GetValue(DeferedVisibilityProperty); } set { SetValue(DeferedVisibilityProperty, value); } }
    }
}
