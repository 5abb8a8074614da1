// Stand-in for the DevExpress type DevExpress.Garsator.Editors.TextEdit (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Editors {
    /// <summary>A text editor; its text is the edit value.</summary>
    public class TextEdit : BaseEdit {
        public static readonly DependencyProperty TextWrappingProperty = DependencyProperty.Register("TextWrapping", typeof(TextWrapping), typeof(TextEdit), new PropertyMetadata(TextWrapping.NoWrap));
        public static readonly DependencyProperty NullTextProperty = DependencyProperty.Register("NullText", typeof(string), typeof(TextEdit), new PropertyMetadata(null));
        public TextWrapping TextWrapping { get { return (TextWrapping)GetValue(TextWrappingProperty); } set { SetValue(TextWrappingProperty, value); } }
        public string NullText { get { return (string)GetValue(NullTextProperty); } set { SetValue(NullTextProperty, value); } }
        public string Text { get { return EditValue?.ToString(); } set { EditValue = value; } }
    }
}
