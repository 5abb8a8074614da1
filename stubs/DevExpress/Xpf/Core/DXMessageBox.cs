// Stand-in for the DevExpress type DevExpress.Xpf.Core.DXMessageBox (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Core {
    /// <summary>A message box drawn with the application theme.</summary>
    public static class DXMessageBox {
        public static MessageBoxResult Show(string messageBoxText) {
            return MessageBox.Show(messageBoxText);
        }
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon) {
            return MessageBox.Show(messageBoxText, caption, button, icon);
        }
    }
}
