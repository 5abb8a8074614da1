// Stand-in for the DevExpress type DevExpress.Xpf.Core.Native.WindowChrome (vendor library, not served): the caption height as an attached property.
using System.Windows;

namespace DevExpress.Xpf.Core.Native {
    public static class WindowChrome {
        public static readonly DependencyProperty CaptionHeightProperty =
            DependencyProperty.RegisterAttached("CaptionHeight", typeof(double), typeof(WindowChrome), new PropertyMetadata(0d));
        public static double GetCaptionHeight(DependencyObject d) { return (double)d.GetValue(CaptionHeightProperty); }
        public static void SetCaptionHeight(DependencyObject d, double value) { d.SetValue(CaptionHeightProperty, value); }
    }
}
