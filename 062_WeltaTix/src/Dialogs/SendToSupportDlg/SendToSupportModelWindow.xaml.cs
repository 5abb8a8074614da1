using System;
using System.Windows;

namespace WeltaTix.Dialogs.SendToSupportDlg
{
    /// <summary>
    /// Interaction logic for SendToSupportModelWindow.xaml: the buttons hand on to the SendToSupportViewModel in
    /// DataContext; a send that fails says why and leaves the dialog open.
    /// </summary>
    public partial class SendToSupportModelWindow : Window
    {
        public SendToSupportModelWindow()
        {
            InitializeComponent();
        }

        private SendToSupportViewModel ViewModel
        {
            get { return (SendToSupportViewModel)DataContext; }
        }

        private void addButton_Click(object sender, RoutedEventArgs e)
        {
            var openFileDialog = new Microsoft.Win32.OpenFileDialog();
            if (openFileDialog.ShowDialog(this) == true)
                ViewModel.AddFile(openFileDialog.FileName);
        }

        private void removeButton_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.RemoveSelectedFile();
        }

        private void sendButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ViewModel.Send();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Title, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            DialogResult = true;
        }
    }
}
