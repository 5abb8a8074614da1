/*
 * Defines an attached FlowDocument property so that a binding can supply the document that a
 * RichTextBox displays.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace WeltaTix.Controls.Helpers.ViewModel
{
    public class RichTextBoxHelper : DependencyObject
    {
        public static readonly DependencyProperty FlowDocumentProperty =
            DependencyProperty.RegisterAttached("FlowDocument", typeof(FlowDocument), typeof(RichTextBoxHelper), new FrameworkPropertyMetadata(FlowDocumentChangedCallback));

        /// <summary>
        /// Runs on each change of the attached value and copies the new FlowDocument into the
        /// target RichTextBox's Document.
        /// </summary>
        private static void FlowDocumentChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var richTextBox = d as RichTextBox;
            richTextBox.Document = (FlowDocument)e.NewValue;
        }

        public static FlowDocument GetFlowDocument(DependencyObject d)
        {
            return (FlowDocument)d.GetValue(FlowDocumentProperty);
        }

        public static void SetFlowDocument(DependencyObject d, FlowDocument value)
        {
            d.SetValue(FlowDocumentProperty, value);
        }
    }
}
