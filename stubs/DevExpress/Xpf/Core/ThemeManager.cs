// Stand-in for the DevExpress type DevExpress.Xpf.Core.ThemeManager (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Core {
    /// <summary>The theme of an element tree: ThemeName is inherited, and changing it raises ThemeChanging and ThemeChanged on the element.</summary>
    public static class ThemeManager {
        /// <summary>
        /// Keeps only the theme name, inherited down the element tree, and on each change raises
        /// ThemeChanging and then ThemeChanged on the element with nothing loaded in between,
        /// whereas the DevExpress ThemeManager also loads and applies the theme's styles to the
        /// controls.
        /// </summary>
        public static readonly RoutedEvent ThemeChangingEvent = EventManager.RegisterRoutedEvent("ThemeChanging", RoutingStrategy.Direct, typeof(EventHandler<ThemeChangedRoutedEventArgs>), typeof(ThemeManager));
        public static readonly RoutedEvent ThemeChangedEvent = EventManager.RegisterRoutedEvent("ThemeChanged", RoutingStrategy.Direct, typeof(EventHandler<ThemeChangedRoutedEventArgs>), typeof(ThemeManager));
        public static readonly DependencyProperty ThemeNameProperty = DependencyProperty.RegisterAttached("ThemeName", typeof(string), typeof(ThemeManager),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, OnThemeNameChanged));
        public static readonly DependencyProperty IsTouchEnabledProperty = DependencyProperty.RegisterAttached("IsTouchEnabled", typeof(bool), typeof(ThemeManager),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));
        /// <summary>Gives the element tree the theme.</summary>
        public static void SetTheme(DependencyObject d, Theme theme) { SetThemeName(d, theme?.Name); }
        public static string GetThemeName(DependencyObject d) { return (string)d.GetValue(ThemeNameProperty); }
        public static void SetThemeName(DependencyObject d, string value) { d.SetValue(ThemeNameProperty, value); }
        public static bool GetIsTouchEnabled(DependencyObject d) { return (bool)d.GetValue(IsTouchEnabledProperty); }
        static void SetIsTouchEnabled(DependencyObject d, bool value) { d.SetValue(IsTouchEnabledProperty, value); }
        public static void AddThemeChangingHandler(DependencyObject d, EventHandler<ThemeChangedRoutedEventArgs> handler) { (d as UIElement)?.AddHandler(ThemeChangingEvent, handler); }
        public static void AddThemeChangedHandler(DependencyObject d, EventHandler<ThemeChangedRoutedEventArgs> handler) { (d as UIElement)?.AddHandler(ThemeChangedEvent, handler); }
        static void OnThemeNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            var element = d as UIElement;
            if(element == null) return;
            element.RaiseEvent(new ThemeChangedRoutedEventArgs(ThemeChangingEvent, (string)e.NewValue));
            element.RaiseEvent(new ThemeChangedRoutedEventArgs(ThemeChangedEvent, (string)e.NewValue));
        }
    }
}
