// Stand-in for the DevExpress type DevExpress.Xpf.Editors.ButtonInfo (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors {
    using System.Windows.Input;
    /// <summary>A button shown inside a button editor.</summary>
    public class ButtonInfo : FrameworkContentElement {
        public static readonly DependencyProperty VisibilityProperty = DependencyProperty.Register("Visibility", typeof(Visibility), typeof(ButtonInfo), new PropertyMetadata(Visibility.Visible));
        public Visibility Visibility { get { return (Visibility)GetValue(VisibilityProperty); } set { SetValue(VisibilityProperty, value); } }
        public ICommand Command { get; set; }
        public object CommandParameter { get; set; }
        public object Content { get; set; }
    }
}
