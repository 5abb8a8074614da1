/*
 * Code-behind for a flyout content layout whose button handlers act on the FlyoutItemBase found in
 * the DataContext. They close the current item, close all items, or toggle whether the flyout
 * stays on top.
 */
using DevExpress.Xpf.Core;
using System.Windows;
using System.Windows.Controls;

namespace Module.JalleRix.Components.Universal.FlyoutConter
{
    /// <summary>
    /// FlyoutContentLyout.xaml 的交互逻辑
    /// </summary>
    public partial class FlyoutContentLyout : UserControl
    {
        /// <summary>
        /// Re-read on every access, so each handler acts on whatever DataContext is current at
        /// click time.
        /// </summary>
        FlyoutItemBase _contex { get { return this.DataContext as FlyoutItemBase; } }
        public FlyoutContentLyout()
        {
            InitializeComponent();
        }


        private void btn_CloseCurrent(object sender, RoutedEventArgs e)
        {
            _contex.RemCurrent();
        }

        private void btn_StaysOpen(object sender, RoutedEventArgs e)
        {
            // Flips the flyout's AlwaysOnTop flag, then mirrors the new value onto the clicked
            // button's checked state.
            _contex.Flyout.AlwaysOnTop = !_contex.Flyout.AlwaysOnTop;
            (sender as SimpleButton).IsChecked = _contex.Flyout.AlwaysOnTop;
        }

        private void btn_CloseAll(object sender, RoutedEventArgs e)
        {
            _contex.RemAll();
        }
    }
}
