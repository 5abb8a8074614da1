/*
 * Code-behind for the login window. The constructor fills the title from the app configuration and
 * the year and footer from the clock. It shows the register link only when a URI is configured,
 * and it wires the close icon and the link handlers. Two controls toggle between the window's two
 * tab pages and record the chosen mode in a static field.
 */
using DevExpress.Xpf.Editors;
using MahApps.Metro.IconPacks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ZALRIZA.AppBase.Common;
using ZALRIZA.BasicDevelopmentKit.Config;
using AlriVik.Common.Config;

namespace ZALRIZA.AppBase.FrameCore
{
    /// <summary>
    /// UserLogin.xaml 的交互逻辑
    /// </summary>
    public partial class UserLogin : Window
    {
        /// <summary>
        /// Because the field is static, its value outlives the window and is shared by every
        /// instance; in this class only ChageLoginType writes it.
        /// </summary>
        public static LoginType LoginTypeEnum;
        public UserLogin()
        {
            InitializeComponent();

            //配置
            var cfg = new ConfigurationBuilder<AppConfigModel>().Read();

            //setting用户登陆标题
            _labTitle.Content = cfg.AppTitle;

            _labYear.Content = System.DateTime.Now.Year.ToString();


            _libFooter.Text = $"Copyright © 2018-{ System.DateTime.Now.Year.ToString() }";


            _hlinkRegister.Visibility = string.IsNullOrEmpty(cfg.UserRegisterUri) ? Visibility.Collapsed : Visibility.Visible;
            _hlinkRegister.EditValue = cfg.UserRegisterUri;


            this._pcikWindowClose.MouseDown += (s, e) =>
            { 
                this.Close();
            };
            this._hlinkResetPwd.PreviewMouseDown += (s, e) =>
            {
                //切换

                ChageLoginType();
            };

            this._ewm.MouseDown += (s, e) =>
            {
                //切换
                ChageLoginType();
            };

            this._hlinkQQ.PreviewMouseDown += (s, e) =>
            {
                CommonUnit.OpenQQ("10000000");
            };


            this._hlinkWebState.PreviewMouseDown += (s, e) =>
            {
                System.Diagnostics.Process.Start("http://oauth.example/");
            };

        }


        /// <summary>
        /// An indeterminate (null) checkbox counts as unchecked; the view model reads this only
        /// after a successful login.
        /// </summary>
        public bool RemeberRemeber => _chkRemeber.IsChecked ?? false;

      
        /// <summary>
        /// WPF's DragMove throws unless the left mouse button is pressed, so this handler only
        /// suits left-button-down events.
        /// </summary>
        public void DragWindow(object sender, MouseButtonEventArgs args)
        {
            this.DragMove();
        }


        private void ChageLoginType()
        {
                    // Leaving tab 0 records Pwd and shows tab 1; from any other index it records
                    // QR and returns to tab 0.
                    if (_tabPage.SelectedIndex == 0)
                    {
                        LoginTypeEnum = LoginType.Pwd;
                        _tabPage.SelectedIndex = 1;
                    }
                    else
                    {
                        LoginTypeEnum = LoginType.QR;
                        _tabPage.SelectedIndex = 0;
                    }
        } 
    }
}
