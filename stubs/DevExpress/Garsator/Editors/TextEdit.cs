// Stand-in for the DevExpress type DevExpress.Garsator.Editors.TextEdit (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Editors {
    /// <summary>A text editor; its text is the edit value.</summary>
    public class TextEdit : BaseEdit {
        public static readonly DependencyProperty TextWrappingProperty = DependencyProperty.Register("TextWrapping", typeof(TextWrapping), typeof(TextEdit), new PropertyMetadata(TextWrapping.NoWrap));
        public TextWrapping TextWrapping { get { return (TextWrapping)GetValue(TextWrappingProperty); } set { SetValue(TextWrappingProperty, value); } }
        public string Text { get { return EditValue?.ToString(); } set { EditValue = value; } }
        public string NullText { get; set; }
    }
}
