/*
 * Label control whose icon pcikIcon shows TipText in a flyout above it on hover. The flyout opens
 * when the mouse enters the icon but closes only when the mouse leaves the whole control, so
 * moving within the label keeps it open.
 */
using DevExpress.Xpf.Editors.Flyout;
using MahApps.Metro.IconPacks;
using System.Windows;
using System.Windows.Controls;
using AlriVik.Frame.Common;

namespace ZALRIZA.AppBase.FrameCore.Controls
{
    /// <summary>
    /// IocLayoutItemLabel.xaml 的交互逻辑
    /// </summary>
    public partial class IocLayoutItemLabel : UserControl
    {
        public IocLayoutItemLabel()
        {
            InitializeComponent();
            flyoutControl.Settings = new FlyoutSettings
            {
                ShowIndicator = true,
                Placement = FlyoutPlacement.Top,
                IndicatorHorizontalAlignment = HorizontalAlignment.Right
            };
            flyoutControl.PlacementTarget = pcikIcon;
            flyoutControl.FontSize = 16;
            pcikIcon.MouseEnter += (s, e) =>
            {
                flyoutControlOpen();
            };
            this.MouseLeave += (s, e) =>
             {
                 if (flyoutControl.IsOpen)
                 {
                     flyoutControl.IsOpen = false;
                 }

             };
        }

        public string TipText
        {
            get { return (string)GetValue(TipTextProperty); }
            set { SetValue(TipTextProperty, value); }
        }

        /// <summary>
        /// Does nothing if the flyout is already open. Otherwise it rebuilds the content each time,
        /// so the current TipText is shown, wrapped in a 500-wide panel; a null TipText gives an
        /// empty block.
        /// </summary>
        void flyoutControlOpen()
        {
            if (flyoutControl.IsOpen) return;
            var fr = new StackPanel();
            var a = new TextBlock();
            a.Text = this.TipText;
            a.TextWrapping = TextWrapping.Wrap;
            fr.Width = 500;
            fr.Children.Add(a);
            flyoutControl.Content = fr;
            flyoutControl.IsOpen = true;
        }

        /// <summary>
        /// Registered without metadata, so the default is null, and changes do not refresh a flyout
        /// that is already open.
        /// </summary>
        public static readonly DependencyProperty TipTextProperty =
      DependencyProperty.Register("TipText", typeof(string),
      typeof(IocLayoutItemLabel));
    }
}
