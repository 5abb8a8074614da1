using DevExpress.Xpf.Docking;
using System.Windows;
using System.Windows.Controls;

namespace AlriVik.Frame.Controls.Page
{
    /// <summary>
    /// PageRightLeft.xaml 的交互逻辑
    /// </summary>
    public partial class PageRightLeft : UserControl
    {
        /// <summary>
        /// Exposes the panel named in markup so hosts can adjust the left side panel directly. It
        /// has no setter.
        /// </summary>
        public LayoutPanel PageLeft
        {
            get { return _PageLeft; }
        }

        /// <summary>
        /// The document group on the right where the pages chosen in the left bar open.
        /// </summary>
        public DocumentGroup DocumentContainer
        {
            get { return _DocumentContainer; }
        }

        public FrameworkElement AccordionBar
        {
            get { return (FrameworkElement)GetValue(AccordionBarProperty); }
            set { SetValue(AccordionBarProperty, value); }
        }
        /// <summary>
        /// The default is null, so the navigation slot stays empty until a host assigns an element.
        /// </summary>
        public static readonly DependencyProperty AccordionBarProperty =
            DependencyProperty.Register("AccordionBar", typeof(FrameworkElement), typeof(DefaultFrameContent), new PropertyMetadata(null));
        public PageRightLeft()
        {
            InitializeComponent();
            
        }
    }
}
