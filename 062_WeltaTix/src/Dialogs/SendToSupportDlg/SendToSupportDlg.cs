/*
 * Shows the send-to-support window modally, centred over the main window, with a view model built
 * from the given storage unit, and returns the dialog's result.
 */
using System.Windows;
using BaseAppStorageUnit;


namespace WeltaTix.Dialogs.SendToSupportDlg
{
    public static class SendToSupportDlg
    {
		public static bool Execute(TBaseAppStorageUnit appStorageUnit)
		{
			var dlg = new SendToSupportModelWindow();
			dlg.DataContext = new SendToSupportViewModel(appStorageUnit);
			dlg.Owner = Application.Current.MainWindow;
			dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;

			return (bool)dlg.ShowDialog();
		}
    }
}
