/*
 * Code-behind for the two word processor windows. AuditWpWindow closes its view manager's view
 * with an OK result whenever it is closing, so closing by any route counts as OK.
 * AuditWpHiddenWindow starts hidden and closes itself as soon as its view manager raises Loaded,
 * which ends the modal ShowDialog in AuditWpDlg.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.ComponentModel;
using Cyvevia.DataModel;
using Cyvevia.Storage;
using DataModelTypes;
using WordProcessorViewOptionsUnit;

namespace WeltaTix.Dialogs.WpDialogs
{
    /// <summary>
    /// Interaction logic for AuditWpWindow.xaml
    /// </summary>
    public partial class AuditWpWindow : Window
    {
        public AuditWpWindow()
        {
            InitializeComponent();
        }
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            (this.DataContext as AuditWpViewModel).ViewManager.CloseView(TViewResult.vrOk);
        }
    }

    public partial class AuditWpHiddenWindow : Window
    {
        private List<String> emfList; 

        public AuditWpHiddenWindow()
        {
            // Visibility is set before InitializeComponent so the window is hidden from the start.
            this.Visibility = Visibility.Hidden;
            InitializeComponent();
        }

        private void viewManager_ViewClosedEvent(ViewManager sender)
        {
        }

        private void viewManager_Loaded(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        public List<String> EmfList
        { 
            get 
            {
                return emfList;
            }
        }
    }

}
