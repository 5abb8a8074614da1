/*
 * Folder expander icon that shows one of two drawings depending on Expanded. ExpandedVisibility
 * and RetractedVisibility are computed from Expanded and are always opposite. The Expanded
 * callback raises PropertyChanged for both so that their bindings refresh.
 */
using System.Windows;
using System.Windows.Controls;

namespace WeltaTix.View.Icons
{
    /// <summary>
    /// Interaction logic for FolderExpanderIconView.xaml
    /// </summary>
    public partial class FolderExpanderIconView : BaseEditableVectorIcon
    {
        public static readonly DependencyProperty ExpandedProperty =
            DependencyProperty.Register("Expanded", typeof(bool), typeof(FolderExpanderIconView),
                                        new PropertyMetadata(false, ExpandedChangedCallback));

        public FolderExpanderIconView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both visibilities are derived and neither notifies on its own, so this callback is their
        /// only refresh trigger.
        /// </summary>
        private static void ExpandedChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FolderExpanderIconView source = d as FolderExpanderIconView;

            source.NotifyPropertyChanged("ExpandedVisibility");
            source.NotifyPropertyChanged("RetractedVisibility");            
        }

        public virtual bool Expanded
        {
            get { return (bool)GetValue(ExpandedProperty); }
            set { SetValue(ExpandedProperty, value); }
        }

        public Visibility ExpandedVisibility
        {
            get
            {
                // With the default false, the retracted drawing is the one shown.
                return Expanded ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public Visibility RetractedVisibility
        {
            get
            {
                return Expanded ? Visibility.Collapsed : Visibility.Visible;
            }
        }

    }
}
