/*
 * Shows a modal text-input dialog with a header and description, prefilled with the caller's
 * value. The edited text is written back through the ref parameter only when the dialog is
 * confirmed.
 */
namespace WeltaTix.Dialogs.InputTextDlg
{
    public class InputTextDialog
    {
        public static bool Execute(string header, string description, ref string value)
        {
            var dlg = new InputTextDlgWindow();
            dlg.DataContext = new InputTextDlgViewModel(header, description, value);
            if (dlg.ShowDialog().Value)
            {
                value = (dlg.DataContext as InputTextDlgViewModel).Text;
                return true;
            }

            // On cancel, value keeps its original content.
            return false;
        }
    }
}
