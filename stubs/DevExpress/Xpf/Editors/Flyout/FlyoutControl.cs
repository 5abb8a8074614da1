// Stand-in for the DevExpress type DevExpress.Xpf.Editors.Flyout.FlyoutControl (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors.Flyout {
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    /// <summary>A content control shown in a popup beside its placement target.</summary>
    public class FlyoutControl : ContentControl {
        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register("IsOpen", typeof(bool), typeof(FlyoutControl), new FrameworkPropertyMetadata(false, (d, e) => ((FlyoutControl)d).Popup.IsOpen = (bool)e.NewValue, CoerceIsOpen));
        /// <summary>Closing an open flyout first raises Closing; a handler that cancels keeps it open.</summary>
        static object CoerceIsOpen(DependencyObject d, object value) {
            var flyout = (FlyoutControl)d;
            if((bool)value || !flyout.IsOpen) return value;
            var args = new System.ComponentModel.CancelEventArgs();
            flyout.Closing?.Invoke(flyout, args);
            return args.Cancel ? true : value;
        }
        public event System.ComponentModel.CancelEventHandler Closing;
        /// <summary>Duration of the open/close animation (the stand-in does not animate).</summary>
        public Duration AnimationDuration { get; set; }
        public FlyoutControl() {
            Popup = new Popup(); Settings = new FlyoutSettings();
            Loaded += (s, e) => { var w = Window.GetWindow(this); if(w != null) { w.Activated += (o, a) => ShowOnWindowActivated(); w.Deactivated += (o, a) => HideOnWindowDeactivated(); } };
        }
        /// <summary>Kept open while its window is inactive (the default deactivation handling does not close it).</summary>
        public bool AlwaysOnTop { get; set; }
        bool reopen;
        /// <summary>Called when the owner window is deactivated: closes the flyout unless AlwaysOnTop, remembering whether it was open.</summary>
        protected virtual void HideOnWindowDeactivated() { if(AlwaysOnTop) return; reopen = IsOpen; IsOpen = false; }
        /// <summary>Called when the owner window is activated again: reopens a flyout that the deactivation closed.</summary>
        protected virtual void ShowOnWindowActivated() { if(reopen) IsOpen = true; reopen = false; }
        public bool IsOpen { get { return (bool)GetValue(IsOpenProperty); } set { SetValue(IsOpenProperty, value); } }
        public bool StaysOpen { get { return Popup.StaysOpen; } set { Popup.StaysOpen = value; } }
        public UIElement PlacementTarget { get { return Popup.PlacementTarget; } set { Popup.PlacementTarget = value; } }
        public FlyoutSettings Settings { get; set; }
        protected Popup Popup { get; }
    }
}
