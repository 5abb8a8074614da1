/*
 * Builds a WPF DataTemplate from markup. ProvideValue turns the set properties into one TextBlock
 * factory, with Text bound through DisplayMemberBinding and with alignment, trimming and tag set
 * on it; a style resource reference and a foreground binding are added only when given.
 * GetAssotiatedBinding works the other way: it seals a template, loads its content and reads back
 * the binding on the root TextBlock's Text.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows.Markup;

namespace WeltaTix.Classes
{
    public class AlignedCellTemplateExtension : MarkupExtension
    {
        public HorizontalAlignment HorizontalAlignment { get; set; }
        public TextTrimming Trimming { get; set; }
        public object StyleKey { get; set; }
        public object Tag { get; set; }
        public Binding DisplayMemberBinding { get; set; }
        public Binding Foreground { get; set; }

        public AlignedCellTemplateExtension()
        {
            // Right alignment is the default when markup leaves HorizontalAlignment unset; the
            // two-argument constructor then overwrites it.
            HorizontalAlignment = HorizontalAlignment.Right;
        }

        public AlignedCellTemplateExtension(HorizontalAlignment horizontalAlignment, Binding displayMemberBinding)
            : this()
        {
            HorizontalAlignment = horizontalAlignment;
            DisplayMemberBinding = displayMemberBinding;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            DataTemplate result = new DataTemplate();
            FrameworkElementFactory factory = new FrameworkElementFactory(typeof(TextBlock));
            factory.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment);
            factory.SetBinding(TextBlock.TextProperty, DisplayMemberBinding);
            factory.SetValue(TextBlock.TextTrimmingProperty, Trimming);
            factory.SetValue(FrameworkElement.TagProperty, Tag);

            if (StyleKey != null) {
                // A resource reference, not a fixed value, so the style is looked up by key for
                // each created cell and follows later resource changes.
                factory.SetResourceReference(FrameworkElement.StyleProperty, StyleKey);
            }

            if(Foreground != null)factory.SetBinding(TextBlock.ForegroundProperty, Foreground);

            result.VisualTree = factory;

            return result;
        }

        static public Binding GetAssotiatedBinding(DataTemplate template)
        {
            try {
                // A null template fails here with NullReferenceException, which the catch turns
                // into ArgumentNullException; GetBinding returns null if the loaded root has no
                // Text binding.
                template.Seal();
                return BindingOperations.GetBinding(template.LoadContent(), TextBlock.TextProperty);
            } catch(NullReferenceException) {
                throw new ArgumentNullException("template", "Data template must not be null.");
            }
        }
    }
}
