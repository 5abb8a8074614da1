/*
 * Implements IWpDlg in two ways of showing a word processor model. ShowDlg uses a visible modal
 * window whose view model owns the view manager and the print and close commands. GetWpPagesAsEmf
 * uses an off-screen window that loads the model with hidden view options. In both cases the model
 * is handed to a view manager before the window is shown modally, so the view is in place when the
 * window loads.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using BaseAppStorageUnit;
using WordProcessorModelUnit;
using AuditWpRoutinesUnit;
using WordProcessorViewOptionsUnit;

namespace WeltaTix.Dialogs.WpDialogs
{
    class AuditWpDlg : IWpDlg
    {
        #region IWpDlg Members

        public void ShowDlg(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit,
            WordProcessorModelUnit.TWordProcessorModel WpModel)
        {
            AuditWpWindow dlg = new AuditWpWindow();
            dlg.DataContext = new AuditWpViewModel();

            TWordProcessorViewOptions WPViewOptions = new TWordProcessorViewOptions();

            (dlg.DataContext as AuditWpViewModel).ViewManager.ShowView(WpModel, WPViewOptions);
            // The title is set only when a model exists. Otherwise the view model keeps its empty
            // default title.
            if (WpModel != null)
                (dlg.DataContext as AuditWpViewModel).DialogTitle = WpModel.Title;

            // Owning the dialog by the main window is what lets CenterOwner position it.
            dlg.Owner = Application.Current.MainWindow;

            dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;

            dlg.ShowDialog(); 
        }

        public List<String> GetWpPagesAsEmf(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit,
            WordProcessorModelUnit.TWordProcessorModel WpModel)
        {
            TWordProcessorViewOptions WPViewOptions = new TWordProcessorViewOptions();
            WPViewOptions.Hidden = true;

            AuditWpHiddenWindow dlg = new AuditWpHiddenWindow();
            // The window is placed far off screen so nothing shows while its modal loop runs.
            // AuditWpHiddenWindow closes itself once its view manager has loaded, and that ends
            // ShowDialog.
            dlg.Left = -1000;
            dlg.Top = -1000;

            dlg.viewManager.ShowView(WpModel, WPViewOptions);
            dlg.ShowDialog();

            return null;
        }
        #endregion
}
}
