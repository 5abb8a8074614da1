/*
 * Modal dialog that asks for one date. ShowDlg preloads the date from its ref argument and
 * replaces it only when the user confirms with OK.
 */
using System.Windows;
using System.Windows.Controls;
using System;

namespace WeltaTix.Controls.StartPage
{
	/// <summary>
	/// Interaction logic for StartPageGotoDateDlg.xaml
	/// </summary>
	public partial class StartPageGotoDateDlg : Window
	{
		public StartPageGotoDateDlg()
		{
			this.InitializeComponent();
		}

		public static bool ShowDlg(ref DateTime Date)
		{
			StartPageGotoDateDlg dlg = new StartPageGotoDateDlg();
			dlg.datePicker.SelectedDate = Date;

			if (true.Equals(dlg.ShowDialog()))
			{
				// If the picker was cleared, the caller's original date is kept.
				Date = dlg.datePicker.SelectedDate ?? Date;
				return true;
			}
			else
				return false;
		}

		private void okButton_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = true;
		}

		private void cancelButton_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = false;
		}
	}
}
