/*
 * Shows the qualified-options window modally and returns nothing to the caller.
 */
using AvvikRB;
using System.Windows;

namespace WeltaTix.Dialogs.QualifiedOptionsDlg
{
    public class QualifiedOptionsDlg
    {
        public static void Execute()
        {
            var dlg = new QualifiedOptionsWindow();
            
            var isSelected = dlg.ShowDialog();
            bool result = isSelected.HasValue && isSelected.Value;
        }
    }
}
