/*
 * Adds three bindable dependency properties to the DevExpress LayoutItem: a field name, a header
 * text and a read-only flag, so each edit form item can set or bind them in XAML. Each CLR
 * property only wraps GetValue and SetValue on its registered property.
 */
using DevExpress.Xpf.LayoutControl;
using System.Windows;

namespace AlriVik.Frame.EditForm
{
    public class EditLayoutItem : LayoutItem
    {
        public static readonly DependencyProperty FieldNameProperty = DependencyProperty.Register("FieldName", typeof(string), typeof(EditLayoutItem));

        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register("Header", typeof(string), typeof(EditLayoutItem));

        /// <summary>
        /// Registered without metadata, so ReadOnly defaults to false, and FieldName and Header
        /// default to null.
        /// </summary>
        public static readonly DependencyProperty ReadOnlyProperty = DependencyProperty.Register("ReadOnly", typeof(bool), typeof(EditLayoutItem));

        public string FieldName
        {
            get { return (string)GetValue(FieldNameProperty); }
            set { SetValue(FieldNameProperty, value); }
        }

        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public bool ReadOnly
        {
            get { return (bool)GetValue(ReadOnlyProperty); }
            set { SetValue(ReadOnlyProperty, value); }
        }
    }
}
