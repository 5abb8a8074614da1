namespace WeltaTix.Classes
{
    /// <summary>
    /// The program's services of the accounts analysis (Ta), registered with TServiceProvider at start: its dialogs.
    /// </summary>
    public interface ITaServices
    {
        /// <summary>Lets the user choose accounts of the latest year; the choice is added to the list (true on OK).</summary>
        bool SelectAccounts(PelviZo.TMEPStorageUnit storageUnit, ref string accountsList);
    }

    public class TaServices : ITaServices
    {
        public bool SelectAccounts(PelviZo.TMEPStorageUnit storageUnit, ref string accountsList)
        {
            return Dialogs.SelectAccountsDlg.SelectAccountsDlg.Execute(storageUnit, ref accountsList);
        }
    }
}
