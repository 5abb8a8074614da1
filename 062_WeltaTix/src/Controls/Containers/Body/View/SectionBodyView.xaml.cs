/*
 * A container view with two object-typed dependency properties, Header and LeftPanel, both null by
 * default, that the XAML layout can show as content.
 */
using System.Windows;
using System.Windows.Controls;

namespace WeltaTix.Controls.Containers.Body.View
{
    /// <summary>
    /// Interaction logic for SectionBodyView.xaml
    /// </summary>
    public partial class SectionBodyView : UserControl
    {
        public SectionBodyView()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Bindings and styles set the value through the dependency property and skip this setter,
        /// so logic placed in these wrappers would not run for them.
        /// </summary>
        public virtual object Header
        {
            get { return GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public virtual object LeftPanel
        {
            get { return GetValue(LeftPanelProperty); }
            set { SetValue(LeftPanelProperty, value); }
        }

        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(object), typeof(SectionBodyView),
            new UIPropertyMetadata(null));

        public static readonly DependencyProperty LeftPanelProperty =
            DependencyProperty.Register("LeftPanel", typeof(object), typeof(SectionBodyView),
            new UIPropertyMetadata(null));

    }
}
