// Stand-in for the DevExpress type DevExpress.Garsator.Editors.ButtonEdit (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Editors {
    using System.Collections.ObjectModel;
    /// <summary>A text editor with buttons; DefaultButtonClick is raised when the default button is clicked.</summary>
    public class ButtonEdit : TextEdit {
        public ObservableCollection<ButtonInfo> Buttons { get; } = new ObservableCollection<ButtonInfo>();
        public bool ShowText { get; set; } = true;
        public bool AllowDefaultButton { get; set; } = true;
        public static readonly DependencyProperty IsTextEditableProperty = DependencyProperty.Register("IsTextEditable", typeof(bool), typeof(ButtonEdit), new PropertyMetadata(true));
        public bool IsTextEditable { get { return (bool)GetValue(IsTextEditableProperty); } set { SetValue(IsTextEditableProperty, value); } }
        public event RoutedEventHandler DefaultButtonClick;
        public void RaiseDefaultButtonClick() { DefaultButtonClick?.Invoke(this, new RoutedEventArgs()); }
    }
}
