/*
 * Hosts a frmMain instance as the child of wh, in a window sized 880 by 730. When frmMain raises
 * CloseFormEvent, the window closes itself. WhenClose calls DoSave on the hosted form, so closing
 * by either the form's own event or the window frame goes through the same save step.
 */
using AvvikRB;
using System.ComponentModel;
using System.Windows;

namespace WeltaTix.Dialogs.QualifiedOptionsDlg
{
    /// <summary>
    /// Interaction logic for QualifiedOptionsWindow.xaml
    /// </summary>
    public partial class QualifiedOptionsWindow : Window
    {
        private frmMain frm;

        public QualifiedOptionsWindow()
        {
            InitializeComponent();

            AuditStorageUnit.TAuditStorageUnit storageunit = App.auditApp.ActiveStorageUnit;

            frm = new frmMain();
            // Lets the hosted form close its WPF host window from inside.
            frm.CloseFormEvent += new frmMain.CloseHostFormEventHandler(closeformCallback);
            wh.Child = frm;
            Height = 730;
            Width = 880;
        }

        protected void closeformCallback(object sender, System.EventArgs e)
        {
            Close();
        }

        private void WhenClose(object sender, CancelEventArgs e)
        {
            // Runs on window closing, so the hosted form's save happens whichever way the window
            // is closed.
            frm.DoSave();
        }
    }
}
