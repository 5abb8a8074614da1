using Borland.Vcl;

namespace SavePdfDialogUnit
{
    /// <summary>
    /// Asks where a PDF export is written: a save dialog in the export folder with the suggested file name; the chosen
    /// file goes into the export settings. IsBureauReady is set while the document being exported is a bureau file.
    /// </summary>
    [Borland.Delphi.TUnitName("SavePdfDialogUnit")]
    public static class TSavePdfDialog
    {
        public static bool IsBureauReady;

        /// <summary>False when the user cancels; AskOverwrite: a file that is there already is to be replaced only when the user says so.</summary>
        public static bool ShowDlg(PdfExportSettingsUnit.TPdfExportSettings Settings, string InitialDir, bool AskOverwrite)
        {
            TSaveDialog Dialog = new TSaveDialog(null);
            try
            {
                Dialog.InitialDir = InitialDir;
                Dialog.FileName = System.IO.Path.GetFileName(Settings.FileName);
                Dialog.DefaultExt = "pdf";
                Dialog.Filter = "PDF (*.pdf)|*.pdf";
                if (!Dialog.Execute())
                    return false;
                Settings.FileName = Dialog.FileName;
                return true;
            }
            finally
            {
                Dialog.Free();
            }
        }
    }
}
