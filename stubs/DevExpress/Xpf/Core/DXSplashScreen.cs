// Stand-in for the DevExpress type DevExpress.Xpf.Core.DXSplashScreen (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Core {
    /// <summary>Shows a splash screen window holding a T until Close or until another window of the application is loaded; SetState hands its DataContext a State.</summary>
    public static class DXSplashScreen {
        static Window window;
        static bool closeHandlerRegistered;
        public static bool IsActive { get { return window != null; } }
        public static void Show<T>(Action onShown = null) where T : UIElement, new() {
            window = new Window { Content = new T(), WindowStyle = WindowStyle.None, SizeToContent = SizeToContent.WidthAndHeight, WindowStartupLocation = WindowStartupLocation.CenterScreen, ShowInTaskbar = false, Topmost = true };
            window.Show();
            if(!closeHandlerRegistered) {
                closeHandlerRegistered = true;
                EventManager.RegisterClassHandler(typeof(Window), FrameworkElement.LoadedEvent, new RoutedEventHandler((s, e) => { if(window != null && s != window) Close(); }));
            }
            onShown?.Invoke();
        }
        public static void SetState(object state) {
            if(window?.Content is FrameworkElement content) content.DataContext = new SplashState { State = state };
        }
        public static void Close() {
            window?.Close();
            window = null;
        }
        /// <summary>What the splash screen binds to.</summary>
        public class SplashState {
            public object State { get; set; }
        }
    }
}
