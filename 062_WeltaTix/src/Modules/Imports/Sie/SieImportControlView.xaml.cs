/*
 * Code-behind for the import control window; Close sets DialogResult true, which closes it and
 * makes ShowDlg return true.
 */
using System.Windows;
using System.Windows.Controls;


namespace WeltaTix.Modules.Imports.Sie
{
	/// <summary>
	/// Interaction logic for SieImportControlView.xaml
	/// </summary>
	public partial class SieImportControlView : Window
	{
		public SieImportControlView()
		{
			InitializeComponent();
		}

		private void CloseButton_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = true;
		}
	}
}
