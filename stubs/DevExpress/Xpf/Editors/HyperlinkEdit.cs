// Stand-in for the DevExpress type DevExpress.Xpf.Editors.HyperlinkEdit (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors {
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media;
    /// <summary>A link editor, drawn as underlined link text showing DisplayText, else the edit value; a left press opens the edit value's address where AllowAutoNavigate (so unless set False).</summary>
    public class HyperlinkEdit : BaseEdit {
        static HyperlinkEdit() {
            var text = new FrameworkElementFactory(typeof(TextBlock), "text");
            text.SetBinding(TextBlock.TextProperty, new Binding(nameof(DisplayText)) { RelativeSource = RelativeSource.TemplatedParent });
            text.SetValue(TextBlock.ForegroundProperty, Brushes.Blue);
            text.SetValue(TextBlock.TextDecorationsProperty, TextDecorations.Underline);
            text.SetValue(TextBlock.BackgroundProperty, Brushes.Transparent);
            text.SetValue(CursorProperty, Cursors.Hand);
            var template = new ControlTemplate(typeof(HyperlinkEdit)) { VisualTree = text };
            template.Triggers.Add(new Trigger { Property = DisplayTextProperty, Value = null, Setters = { new Setter(TextBlock.TextProperty, new Binding(nameof(EditValue)) { RelativeSource = RelativeSource.TemplatedParent }, "text") } });
            TemplateProperty.OverrideMetadata(typeof(HyperlinkEdit), new FrameworkPropertyMetadata(template));
        }
        public static readonly DependencyProperty DisplayTextProperty = DependencyProperty.Register("DisplayText", typeof(string), typeof(HyperlinkEdit), new PropertyMetadata(null));
        public string DisplayText { get { return (string)GetValue(DisplayTextProperty); } set { SetValue(DisplayTextProperty, value); } }
        public bool AllowAutoNavigate { get; set; } = true;
        /// <summary>The press is the link's (the window under it is not dragged); the mouse bindings and preview handlers have run before it.</summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) {
            base.OnMouseLeftButtonDown(e);
            var address = EditValue?.ToString();
            if(AllowAutoNavigate && !string.IsNullOrEmpty(address)) System.Diagnostics.Process.Start(address);
            e.Handled = true;
        }
    }
}
