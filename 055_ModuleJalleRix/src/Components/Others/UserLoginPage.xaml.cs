using System;
using System.Windows;
using System.Windows.Controls;

namespace Module.JalleRix.Components.Others
{
    /// <summary>
    /// UserLoginPage.xaml 的交互逻辑
    /// </summary>
    public partial class UserLoginPage : UserControl
    {
        public UserLoginPage()
        {
            InitializeComponent();
            this._labYear.Content = DateTime.Now.Year.ToString();
            // The end year comes from the local clock when the page is built and is not updated
            // while the page stays open.
            this.Footer_Text.Text = string.Format("Copyright © 2018-{0}", DateTime.Now.Year);
        }
    }
}
