// Stand-in for the DevExpress type DevExpress.Xpf.Editors.TextEdit (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors {
    using System.Windows.Controls;
    using System.Windows.Data;
    /// <summary>A text editor; its text is the edit value, drawn as a text box.</summary>
    public class TextEdit : BaseEdit {
        static TextEdit() {
            TemplateProperty.OverrideMetadata(typeof(TextEdit), new FrameworkPropertyMetadata(new ControlTemplate(typeof(TextEdit)) { VisualTree = TemplateTextBox() }));
        }
        /// <summary>The text box of the template: its text the edit value, as it is typed.</summary>
        protected static FrameworkElementFactory TemplateTextBox() {
            var box = new FrameworkElementFactory(typeof(TextBox));
            box.SetBinding(System.Windows.Controls.TextBox.TextProperty, new Binding("EditValue") { RelativeSource = RelativeSource.TemplatedParent, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            box.SetValue(System.Windows.Controls.TextBox.TextWrappingProperty, new TemplateBindingExtension(TextWrappingProperty));
            return box;
        }
        int selectionStart, selectionLength;
        /// <summary>Caret position in Text (kept within the text).</summary>
        public int SelectionStart { get { return Math.Min(selectionStart, (Text ?? "").Length); } set { selectionStart = Math.Max(0, Math.Min(value, (Text ?? "").Length)); } }
        public int SelectionLength { get { return Math.Min(selectionLength, (Text ?? "").Length - SelectionStart); } set { selectionLength = Math.Max(0, value); } }
        /// <summary>The selected part of Text; setting it replaces the selection and puts the caret after the new text.</summary>
        public string SelectedText {
            get { return (Text ?? "").Substring(SelectionStart, SelectionLength); }
            set { var start = SelectionStart; var v = value ?? ""; Text = (Text ?? "").Remove(start, SelectionLength).Insert(start, v); SelectionStart = start + v.Length; SelectionLength = 0; }
        }
        public static readonly DependencyProperty TextWrappingProperty = DependencyProperty.Register("TextWrapping", typeof(TextWrapping), typeof(TextEdit), new PropertyMetadata(TextWrapping.NoWrap));
        public static readonly DependencyProperty NullTextProperty = DependencyProperty.Register("NullText", typeof(string), typeof(TextEdit), new PropertyMetadata(null));
        public TextWrapping TextWrapping { get { return (TextWrapping)GetValue(TextWrappingProperty); } set { SetValue(TextWrappingProperty, value); } }
        public string NullText { get { return (string)GetValue(NullTextProperty); } set { SetValue(NullTextProperty, value); } }
        public string Text { get { return EditValue?.ToString(); } set { EditValue = value; } }
    }
}
