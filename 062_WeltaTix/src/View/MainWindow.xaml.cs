using System;
using System.ComponentModel;
using System.Windows;
using WeltaTix.ViewModel;

namespace WeltaTix.View
{
    /// <summary>
    /// The audit program's main window (App makes it once the application is up): the menu, and the start page or the
    /// open document's panels as the main form's ShowStartPage says. Closing it ends the program once the open document
    /// may be let go.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            startView.DataContext = new StartViewModel();
            DataContext = App.MainContent;
            App.auditApp.MainForm.PropertyChanged += (sender, e) => ShowStartPage();
            ShowStartPage();
        }

        void ShowStartPage()
        {
            startView.Visibility = App.auditApp.ShowStartPage ? Visibility.Visible : Visibility.Collapsed;
            documentPanels.Visibility = App.auditApp.ShowStartPage ? Visibility.Collapsed : Visibility.Visible;
        }

        void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            App.auditApp.MainForm.Width = (int)ActualWidth;
            App.auditApp.MainForm.Height = (int)ActualHeight;
        }

        void Window_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = !App.auditApp.OkToDeleteAll();
        }

        void Window_Closed(object sender, EventArgs e)
        {
            Application.Current.Shutdown();
        }
    }
}
