/*
 * Holds the manual-configuration page. The code-behind sets up a left-placed flyout for hover
 * hints. The view model exposes the project's configuration and relays every property change of
 * that configuration to ApplayArgsCommand, so whatever is assigned to that command decides what a
 * change re-applies.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Editors.Flyout;
using MahApps.Metro.IconPacks;
using Module.JalleRix.Common;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame.Common;
using AlriVik.Frame.Controls;
using AlriVik.Frame.ViewModel;
using PageViewModel = ZALRIZA.AppBase.FrameCore.PageViewModel;

namespace Module.JalleRix.Components.Manual
{
    /// <summary>
    /// ManualConfigPage.xaml 的交互逻辑
    /// </summary>
    public partial class ManualConfigPage : UserControl
    {
        public ManualConfigPage()
        {
            InitializeComponent();
            // The flyout opens to the left of the hovered element, with its indicator on the right
            // edge pointing back at that element.
            flyoutControl.Settings = new FlyoutSettings()
            {
                ShowIndicator = true,
                Placement = FlyoutPlacement.Left,
                IndicatorHorizontalAlignment = HorizontalAlignment.Right,
            };
            flyoutControl.FontSize = 16;
        }

        private void abc_MouseEnter(object sender, MouseEventArgs e)
        {
            flyoutControl.PlacementTarget = (sender as FrameworkElement);
            // Expects the sender to be a FrameworkElement whose Tag is also a FrameworkElement;
            // any other sender or Tag throws here.
            var name = ((FrameworkElement)(sender as FrameworkElement).Tag).Name;
            string text = "";
            if (string.IsNullOrEmpty(text))
                return;
            var panel = new StackPanel();
            var textBlock = new TextBlock();
            FormattedTextBehavior.FormatText(text, new FormattedTextBehavior.TextPart("TextBlock", null, textBlock.Inlines));
            textBlock.TextWrapping = TextWrapping.Wrap;
            panel.Width = 300;
            panel.Children.Add(textBlock);
            flyoutControl.Content = panel;
            flyoutControl.IsOpen = true;
        }
        private void abc_MouseLeave(object sender, MouseEventArgs e)
        {
        }
    }
    /// <summary>
    /// 手工配置模型
    /// </summary>
    public class ManualConfigPageViewModel : PageViewModel
    {
        public ProjectConfig PConfig { get; set; }
        public ManualConfigPageViewModel(Unity.IUnityContainer Container) : base(Container)
        {
            // Exposes the project's configuration object for binding on the page.
            PConfig = base.dbProject.PConfig;
            // The handler runs for every property change; the null-conditional call makes it do
            // nothing until ApplayArgsCommand is assigned.
            this.dbProject.PConfig.PropertyChanged += (s, e) =>
            {
                this.ApplayArgsCommand?.Execute();
            };
        }
        public Prism.Commands.DelegateCommand ApplayArgsCommand { get; set; }
        #region 验证及费率补全
        private void ArgError()
        {
            Messagebox.MessageShow("参数输入不正确，请参照说明重新输入", MessageBoxImage.Warning);
        }
        #endregion
    }
}
