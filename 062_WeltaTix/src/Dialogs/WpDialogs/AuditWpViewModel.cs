/*
 * View model for the visible word processor dialog. It owns the view manager that hosts the
 * document view, exposes print and close commands and holds the dialog title. Print saves the
 * hosted text control's file first. It then sends the manager's model to the application's report
 * service for the active storage unit.
 */
using System.Windows.Input;
using Cyvevia.DataModel;
using Cyvevia.Storage;
using DataModelTypes;

using System.Windows;

namespace WeltaTix.Dialogs.WpDialogs
{
    class AuditWpViewModel 
    {
        private ICommand printCommand;
        private ICommand closeCommand;

        private ViewManager viewManager;

        private string dialogTitle = "";


        public AuditWpViewModel()
        {
            // The view manager is created in the constructor, so it exists by the time AuditWpDlg
            // calls ShowView on it.
            viewManager = new ViewManager();

            printCommand = new Commands.DelegateCommand(Print);
            closeCommand = new Commands.DelegateCommand(CloseDialog);
        }

        /// <summary>
        /// Saving before printing makes the printout include edits made in the view. Print expects
        /// the hosted view to be a WpUserControl and the model to be a TWordProcessorModel, and it
        /// prints one copy with the print behaviour.
        /// </summary>
        public void Print()
        {
            (viewManager.View as WpTextControlView.WpUserControl).SaveFile();
            App.auditApp.Reports.Print(App.auditApp.ActiveStorageUnit,
                viewManager.Model as WordProcessorModelUnit.TWordProcessorModel, CyveviaSystemTypes.TReportBehaviour.rbPrint, 1);
        }

        public void CloseDialog()
        {
        }

        public ViewManager ViewManager
        {
            get
            {
                return viewManager;
            }
        }

        public ICommand PrintCommand
        {
            get
            {
                return printCommand;
            }
        }

        public ICommand CloseCommand
        {
            get
            {
                return closeCommand;
            }
        }

        /// <summary>
        /// AuditWpDlg.ShowDlg sets this from the model's title before calling ShowDialog, so the
        /// value is already in place when the window first reads it.
        /// </summary>
        public string DialogTitle
        {
            get 
            {
                return dialogTitle;
            }
            set 
            {
                if (dialogTitle != value)
                {
                    dialogTitle = value;
                }
            }
        }
    }


}
