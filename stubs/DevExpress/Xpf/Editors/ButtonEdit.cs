// Stand-in for the DevExpress type DevExpress.Xpf.Editors.ButtonEdit (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors {
    using System.Collections.ObjectModel;
    /// <summary>A text editor with buttons; DefaultButtonClick is raised when the default button is clicked.</summary>
    public class ButtonEdit : TextEdit {
        /// <summary>
        /// The template holds a text box and one "..." button, docked right, that raises
        /// DefaultButtonClick; the ButtonInfo items in Buttons get no buttons, unlike DevExpress,
        /// which shows them.
        /// </summary>
        static ButtonEdit() {
            var panel = new FrameworkElementFactory(typeof(System.Windows.Controls.DockPanel));
            var button = new FrameworkElementFactory(typeof(System.Windows.Controls.Button));
            button.SetValue(System.Windows.Controls.DockPanel.DockProperty, System.Windows.Controls.Dock.Right);
            button.SetValue(System.Windows.Controls.ContentControl.ContentProperty, "...");
            button.SetBinding(VisibilityProperty, new System.Windows.Data.Binding(nameof(AllowDefaultButton)) { RelativeSource = System.Windows.Data.RelativeSource.TemplatedParent, Converter = new System.Windows.Controls.BooleanToVisibilityConverter() });
            button.AddHandler(System.Windows.Controls.Primitives.ButtonBase.ClickEvent, new RoutedEventHandler((s, e) => ((ButtonEdit)((FrameworkElement)s).TemplatedParent).RaiseDefaultButtonClick()));
            panel.AppendChild(button);
            panel.AppendChild(TemplateTextBox());
            TemplateProperty.OverrideMetadata(typeof(ButtonEdit), new FrameworkPropertyMetadata(new System.Windows.Controls.ControlTemplate(typeof(ButtonEdit)) { VisualTree = panel }));
        }
        public ObservableCollection<ButtonInfo> Buttons { get; } = new ObservableCollection<ButtonInfo>();
        public bool ShowText { get; set; } = true;
        public bool AllowDefaultButton { get; set; } = true;
        public static readonly DependencyProperty IsTextEditableProperty = DependencyProperty.Register("IsTextEditable", typeof(bool), typeof(ButtonEdit), new PropertyMetadata(true));
        public bool IsTextEditable { get { return (bool)GetValue(IsTextEditableProperty); } set { SetValue(IsTextEditableProperty, value); } }
        public event RoutedEventHandler DefaultButtonClick;
        public void RaiseDefaultButtonClick() { DefaultButtonClick?.Invoke(this, new RoutedEventArgs()); }
    }
}
