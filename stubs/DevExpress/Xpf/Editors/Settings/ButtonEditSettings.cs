// Stand-in for the DevExpress type DevExpress.Xpf.Editors.Settings.ButtonEditSettings (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors.Settings {
    using System.Windows.Controls;
    /// <summary>Settings of a text editor with a default button; DefaultButtonClick is raised when it is clicked.</summary>
    public class ButtonEditSettings : TextEditSettings {
        public bool AllowDefaultButton { get; set; } = true;
        public event RoutedEventHandler DefaultButtonClick;
        public void RaiseDefaultButtonClick(object sender) { DefaultButtonClick?.Invoke(sender, new RoutedEventArgs()); }
    }
}
