// Stand-in for the DevExpress type DevExpress.Xpf.WindowsUI.Internal.Flyout.Flyout (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.WindowsUI.Internal.Flyout {
    using System.Windows.Controls;
    /// <summary>Content of a peek form shown in a flyout.</summary>
    public class Flyout : ContentControl {
        public static readonly DependencyProperty ShowIndicatorProperty = DependencyProperty.Register("ShowIndicator", typeof(bool), typeof(Flyout), new PropertyMetadata(true));
        public bool ShowIndicator { get { return (bool)GetValue(ShowIndicatorProperty); } set { SetValue(ShowIndicatorProperty, value); } }
    }
}
