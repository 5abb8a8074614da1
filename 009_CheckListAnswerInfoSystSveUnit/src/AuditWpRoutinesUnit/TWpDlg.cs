namespace AuditWpRoutinesUnit
{
    /// <summary>
    /// Holds the program's word-processor dialogs (App.init hands them in).
    /// </summary>
    [Borland.Delphi.TUnitName("AuditWpRoutinesUnit")]
    public class TWpDlg
    {
        private static IWpDlg FWpDlg;

        public static void Init(IWpDlg AWpDlg)
        {
            FWpDlg = AWpDlg;
        }
    }
}
