using System;
using System.Windows;
using System.Windows.Controls;

namespace AlriVik.Frame.Controls.SplashScreen
{
    /// <summary>
    /// SplashScreenView.xaml 的交互逻辑
    /// </summary>
    public partial class SplashScreenView : UserControl
    {
        private static SplashScreenView _SplashScreenView;
        public SplashScreenView()
        {
            _SplashScreenView = this;

            InitializeComponent();

            var App = AlriVik.Common.Config.AppSet.Instance;
            lab_title.Content = App.AppTitle;
            lab_subtitle.Content = App.AppSubTitle;
            lab_foote.Text = $"Copyright © 2018-{DateTime.Now.Year.ToString()}";

            Loaded += (s, e) =>
            {
                // The status is set only when a DXSplashScreen is currently showing.
                if (DevExpress.Xpf.Core.DXSplashScreen.IsActive)
                    DevExpress.Xpf.Core.DXSplashScreen.SetState("加载中...");
            };
        }

        public Label LabTitle => this.lab_title;

        public Label SubTitle => this.lab_subtitle;

        public static void SplashConfiguration(Action<SplashScreenView> action)
        {
           // Does nothing if no instance was created yet; otherwise runs the action on the view's
           // dispatcher and blocks the caller until it finishes.
           _SplashScreenView?.Dispatcher.Invoke(() =>
           {
               action.Invoke(_SplashScreenView);
           });
        }
    }
}
