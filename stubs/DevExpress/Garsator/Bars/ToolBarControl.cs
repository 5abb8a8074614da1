// Stand-in for DevExpress.Garsator.Bars.ToolBarControl (DevExpress is not served): a bar that lists bar items.
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Garsator.Bars
{
    public class ToolBarControl : ItemsControl
    {
        public static readonly DependencyProperty CaptionProperty = DependencyProperty.Register("Caption", typeof(string), typeof(ToolBarControl), new PropertyMetadata(null));

        public string Caption
        {
            get => (string)GetValue(CaptionProperty);
            set => SetValue(CaptionProperty, value);
        }

        public bool AllowQuickCustomization { get; set; } = true;

        public bool UseWholeRow { get; set; }
    }
}
