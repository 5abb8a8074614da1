// Stand-in for the DevExpress type DevExpress.Xpf.Editors.Flyout.FlyoutSettings (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors.Flyout {
    /// <summary>Placement settings of a flyout.</summary>
    public class FlyoutSettings : DependencyObject {
        public static readonly DependencyProperty PlacementProperty = DependencyProperty.Register("Placement", typeof(FlyoutPlacement), typeof(FlyoutSettings), new PropertyMetadata(FlyoutPlacement.Right));
        public static readonly DependencyProperty ShowIndicatorProperty = DependencyProperty.Register("ShowIndicator", typeof(bool), typeof(FlyoutSettings), new PropertyMetadata(true));
        public FlyoutPlacement Placement { get { return (FlyoutPlacement)GetValue(PlacementProperty); } set { SetValue(PlacementProperty, value); } }
        public bool ShowIndicator { get { return (bool)GetValue(ShowIndicatorProperty); } set { SetValue(ShowIndicatorProperty, value); } }
        public HorizontalAlignment IndicatorHorizontalAlignment { get; set; } = HorizontalAlignment.Center;
    }
}
