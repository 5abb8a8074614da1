/*
 * A toggle button view that adds a Highlight flag to the base toggle behaviour. HighlightColor is
 * computed from that flag, so a change to Highlight raises a property change for HighlightColor
 * and bindings to the colour refresh.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;


namespace WeltaTix.Controls.Buttons.ToggleButtons.View
{
    /// <summary>
    /// Interaction logic for FolderToggleButtonView.xaml
    /// </summary>
    public partial class FolderToggleButtonView  : BaseToggleButton
    {
        public FolderToggleButtonView()
        {
            InitializeComponent();
            
        }


        public static readonly DependencyProperty HighlightProperty =
            DependencyProperty.Register("Highlight", typeof (bool), typeof (FolderToggleButtonView),
            new FrameworkPropertyMetadata(HighlightChangedCallback));

        private Color _highlightColor = Colors.LimeGreen;
        private Color _normalColor = Colors.White;

        
        /// <summary>
        /// HighlightColor has no storage of its own, so this callback is the only thing that tells
        /// bindings to read it again.
        /// </summary>
        private static void HighlightChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as FolderToggleButtonView).NotifyPropertyChanged("HighlightColor");
        }

        public virtual bool Highlight
        {
            get { return (bool) GetValue(HighlightProperty); }
            set { SetValue(HighlightProperty, value); }
        }

        public Color HighlightColor
        {
            get
            {
                // Lime green when highlighted, white otherwise; Highlight defaults to false, so a
                // new view reports white.
                return Highlight ? _highlightColor : _normalColor;
            }
        }

    }
}
