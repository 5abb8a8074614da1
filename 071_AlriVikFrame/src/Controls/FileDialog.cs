/*
 * Wraps the Windows Forms save, open and folder dialogs. Each shows its dialog modally and passes
 * the chosen path to the callback only when the user confirms with OK; cancelling does nothing.
 */
using System;

namespace AlriVik.Frame.Controls
{
    public class FileDialog
    {
        public static void SaveFileDialog( string filterName,string filter, Action<string> action, string defaultFileName = "")
        {
            System.Windows.Forms.SaveFileDialog sf = new System.Windows.Forms.SaveFileDialog();
            sf.FileName = defaultFileName;
            sf.Filter = @"报表文件(*.rep)|*.rep";
            // Builds a single filter entry from a label and an extension, e.g. "Report" and "rep"
            // give "Report(*.rep)|*.rep".
            sf.Filter = $@"{filterName}(*.{filter})|*.{filter}";
            if (sf.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;
            // A null callback is allowed; the dialog is still shown.
            action?.Invoke(sf.FileName);
        }
        public static void OpenFileDialog(string name,string filter, Action<string> action)
        {
            System.Windows.Forms.OpenFileDialog of = new System.Windows.Forms.OpenFileDialog();
            of.Filter = @"报表文件(*.rep)|*.rep";
            of.Filter = $@"{name}(*.{filter})|*.{filter}";
            if (of.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;
            action?.Invoke(of.FileName);
        }
        public static void FolderBrowserDialog(Action<string> action)
        {
            var fo = new System.Windows.Forms.FolderBrowserDialog();
            if (fo.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;
            action?.Invoke(fo.SelectedPath);
        }
    }
}
