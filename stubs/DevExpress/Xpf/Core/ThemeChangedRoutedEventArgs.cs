// Stand-in for the DevExpress type DevExpress.Xpf.Core.ThemeChangedRoutedEventArgs (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Core {
    /// <summary>Names the theme being switched to.</summary>
    public class ThemeChangedRoutedEventArgs : RoutedEventArgs {
        public string ThemeName { get; }
        public ThemeChangedRoutedEventArgs(RoutedEvent routedEvent, string themeName) : base(routedEvent) { ThemeName = themeName; }
    }
}
