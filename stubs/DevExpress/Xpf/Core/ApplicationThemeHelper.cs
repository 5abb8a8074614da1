// Stand-in for the DevExpress type DevExpress.Xpf.Core.ApplicationThemeHelper (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Core {
    /// <summary>The theme of the whole application; windows take it from ThemeManager.</summary>
    public static class ApplicationThemeHelper {
        /// <summary>Whether windows without a theme of their own keep the legacy default theme.</summary>
        public static bool UseLegacyDefaultTheme { get; set; }
        static string applicationThemeName;
        public static string ApplicationThemeName {
            get { return applicationThemeName; }
            set {
                applicationThemeName = value;
                if(Application.Current != null)
                    foreach(Window window in Application.Current.Windows) ThemeManager.SetThemeName(window, value);
            }
        }
    }
}
