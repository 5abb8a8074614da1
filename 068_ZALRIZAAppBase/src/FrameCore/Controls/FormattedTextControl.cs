/*
 * Displays a string as wrapped inlines of a TextBlock, filled by FormattedTextBehavior.FormatText.
 * Set through the dependency property, as bindings and XAML do, the change callback refills the
 * TextBlock lb built in the constructor. Set through the CLR setter, it also replaces Content with
 * a new 18-point TextBlock, so lb is no longer displayed.
 */
using DevExpress.Xpf.Docking;
using Microsoft.Win32;
using Newtonsoft.Json;
using System.Windows;
using System.Windows.Controls;
using AlriVik.Frame.Common;

namespace ZALRIZA.AppBase.FrameCore.Controls
{
    public class FormattedTextControl :UserControl
    {
        private StackPanel sp = new StackPanel();
        public TextBlock lb = new TextBlock();
        public FormattedTextControl()
        {
            lb.TextWrapping = TextWrapping.Wrap;
            sp.Children.Add(lb);
            // AddChild on a UserControl sets its Content to the panel.
            this.AddChild(sp);
       
        }
        public string FormattedText
        {
            get
            {
                return (string)GetValue(FormattedTextProperty);
            }
            set
            {
                this.SetValue(FormattedTextProperty, value);
                var sp = new StackPanel();
                var lb = new TextBlock { FontSize = 18 };
                FormattedTextBehavior.FormatText(value, new FormattedTextBehavior.TextPart("TextBlock", null, lb.Inlines));
                lb.TextWrapping = TextWrapping.Wrap;
                sp.Children.Add(lb);
                this.Content = sp;
            }
        }
        public static readonly DependencyProperty FormattedTextProperty =
            DependencyProperty.Register("FormattedText", typeof(string),
            typeof(FormattedTextControl), new PropertyMetadata(null, (e, o) =>
            {
                // Null becomes an empty string, and Text is reset first so earlier content is
                // dropped before the new inlines are added.
                var b = (o.NewValue as string) ?? string.Empty;
                var a = (e as FormattedTextControl).lb ;
                a.Text = null;
              
                FormattedTextBehavior.FormatText(b, new FormattedTextBehavior.TextPart("TextBlock", null, a.Inlines));
            }));
    }
}
