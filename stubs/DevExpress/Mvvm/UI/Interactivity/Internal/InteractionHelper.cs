// Stand-in for the DevExpress type DevExpress.Mvvm.UI.Interactivity.Internal.InteractionHelper (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Mvvm.UI.Interactivity.Internal {
    /// <summary>Keeps whether a behavior also runs in the designer.</summary>
    public static class InteractionHelper {
        public static readonly DependencyProperty BehaviorInDesignModeProperty = DependencyProperty.RegisterAttached("BehaviorInDesignMode", typeof(InteractionBehaviorInDesignMode), typeof(InteractionHelper), new PropertyMetadata(InteractionBehaviorInDesignMode.Default));
        public static InteractionBehaviorInDesignMode GetBehaviorInDesignMode(DependencyObject d) { return (InteractionBehaviorInDesignMode)d.GetValue(BehaviorInDesignModeProperty); }
        public static void SetBehaviorInDesignMode(DependencyObject d, InteractionBehaviorInDesignMode value) { d.SetValue(BehaviorInDesignModeProperty, value); }
    }
}
