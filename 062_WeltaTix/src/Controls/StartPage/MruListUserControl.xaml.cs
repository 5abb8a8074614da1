/*
 * Code-behind for the most-recently-used file list, which exposes a bindable command for opening a
 * listed file.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cyvevia.Storage.Mru;

namespace WeltaTix.Controls.StartPage
{
    /// <summary>
    /// Interaction logic for MruListUserControl.xaml
    /// </summary>
    public partial class MruListUserControl : UserControl
    {
        public MruListUserControl()
        {
            InitializeComponent();
            // Runs MruList.ValidateMaxLimit each time a control instance is constructed.
            MruList.ValidateMaxLimit();
        }

        // Using a DependencyProperty as the backing store for MRUFileCommand. 
        public static DependencyProperty MruFileCommandProperty =
            DependencyProperty.Register("MruFileCommand", typeof(ICommand), typeof(MruListUserControl));

        /// <summary>
        /// A binding sets the dependency property directly, so this wrapper is only for code
        /// access.
        /// </summary>
        public ICommand MruFileCommand
        {
            get { return (ICommand)GetValue(MruFileCommandProperty); }

            set { SetValue(MruFileCommandProperty, value); }
        }
    }
}
