using System;
using System.Windows;
using System.Windows.Input;
using AlriVik.Common.Config;
using Prism.Regions;
using AlriVik.Resource;
using ZALRIZA.BasicDevelopmentKit.Config;

namespace AlriVik.Frame.UserManager
{
	/// <summary>
	/// UserLogin.xaml 
	/// </summary>
	public partial class UserLogin : Window
	{
		public UserLogin()
		{
			InitializeComponent();

			AppConfigModel appConfig = new ConfigurationBuilder<AppConfigModel>().Read();
			_labTitle.Content = appConfig.AppTitle;
			_labYear.Content = DateTime.Now.Year.ToString();
			_libFooter.Text = string.Format("Copyright © 2018-{0}", DateTime.Now.Year.ToString());

			// A null or empty URI in the configuration collapses the link, so no empty link is
			// shown.
			this._hlinkRegister.Visibility = string.IsNullOrEmpty(appConfig.UserRegisterUri) ? Visibility.Collapsed : Visibility.Visible;
			this._hlinkResetPwd.Visibility = string.IsNullOrEmpty(appConfig.UserResePwdUri) ? Visibility.Collapsed : Visibility.Visible;

			this._hlinkRegister.EditValue = appConfig.UserRegisterUri;
			this._hlinkResetPwd.EditValue = appConfig.UserResePwdUri;

			this._pcikWindowClose.MouseDown += (s, e) =>
			{
				this.Close();
			};

		}

		/// <summary>
		/// An indeterminate (null) checkbox state counts as not checked.
		/// </summary>
		public bool RemeberRemeber => this._chkRemeber.IsChecked ?? false;

		/// <summary>
		/// Lets the borderless window be moved by dragging; DragMove is meant to run from a
		/// mouse-button-down handler.
		/// </summary>
		public void DragWindow(object sender, MouseButtonEventArgs args)
		{
			DragMove();
		}

	}
}
