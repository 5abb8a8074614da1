// Stand-in for the DevExpress type DevExpress.Xpf.Core.ScrollBarExtensions (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Core {
    /// <summary>Attached scroll bar settings.</summary>
    public static class ScrollBarExtensions {
        public static readonly DependencyProperty ScrollBarModeProperty = DependencyProperty.RegisterAttached("ScrollBarMode", typeof(ScrollBarMode), typeof(ScrollBarExtensions), new FrameworkPropertyMetadata(ScrollBarMode.Standard, FrameworkPropertyMetadataOptions.Inherits));
        public static ScrollBarMode GetScrollBarMode(DependencyObject d) { return (ScrollBarMode)d.GetValue(ScrollBarModeProperty); }
        public static void SetScrollBarMode(DependencyObject d, ScrollBarMode value) { d.SetValue(ScrollBarModeProperty, value); }
        public static readonly DependencyProperty AllowMouseScrollingProperty = DependencyProperty.RegisterAttached("AllowMouseScrolling", typeof(bool), typeof(ScrollBarExtensions), new FrameworkPropertyMetadata(false));
        public static void SetAllowMouseScrolling(DependencyObject d, bool value) { d.SetValue(AllowMouseScrollingProperty, value); }
        public static readonly DependencyProperty AllowShiftKeyModeProperty = DependencyProperty.RegisterAttached("AllowShiftKeyMode", typeof(bool), typeof(ScrollBarExtensions), new FrameworkPropertyMetadata(false));
        public static void SetAllowShiftKeyMode(DependencyObject d, bool value) { d.SetValue(AllowShiftKeyModeProperty, value); }
    }
}
