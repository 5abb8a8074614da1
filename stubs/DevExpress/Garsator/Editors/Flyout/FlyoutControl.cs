// Stand-in for the DevExpress type DevExpress.Garsator.Editors.Flyout.FlyoutControl (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Editors.Flyout {
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    /// <summary>A content control shown in a popup beside its placement target.</summary>
    public class FlyoutControl : ContentControl {
        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register("IsOpen", typeof(bool), typeof(FlyoutControl), new FrameworkPropertyMetadata(false, (d, e) => ((FlyoutControl)d).Popup.IsOpen = (bool)e.NewValue));
        public FlyoutControl() { Popup = new Popup(); Settings = new FlyoutSettings(); }
        public bool IsOpen { get { return (bool)GetValue(IsOpenProperty); } set { SetValue(IsOpenProperty, value); } }
        public bool StaysOpen { get { return Popup.StaysOpen; } set { Popup.StaysOpen = value; } }
        public UIElement PlacementTarget { get { return Popup.PlacementTarget; } set { Popup.PlacementTarget = value; } }
        public FlyoutSettings Settings { get; set; }
        protected Popup Popup { get; }
    }
}
