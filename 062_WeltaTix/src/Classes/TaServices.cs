namespace WeltaTix.Classes
{
    /// <summary>
    /// The program's services of the accounts analysis (Ta), registered with TServiceProvider at start: its dialogs.
    /// </summary>
    public interface ITaServices
    {
        /// <summary>Lets the user choose accounts of the latest year; the choice is added to the list (true on OK).</summary>
        bool SelectAccounts(PelviZo.TMEPStorageUnit storageUnit, ref string accountsList);

        /// <summary>Lets the user choose standard test questions the document no longer holds, to restore them (true when any is chosen).</summary>
        bool SelectDeletedAptaTestQueries(BaseAppStorageUnit.TBaseAppStorageUnit appStorageUnit, out System.Collections.Generic.List<AptaTestTypesUnit.TAptaTestQuery> queries);
    }

    public class TaServices : ITaServices
    {
        public bool SelectAccounts(PelviZo.TMEPStorageUnit storageUnit, ref string accountsList)
        {
            return Dialogs.SelectAccountsDlg.SelectAccountsDlg.Execute(storageUnit, ref accountsList);
        }

        public bool SelectDeletedAptaTestQueries(BaseAppStorageUnit.TBaseAppStorageUnit appStorageUnit, out System.Collections.Generic.List<AptaTestTypesUnit.TAptaTestQuery> queries)
        {
            return Dialogs.SelectDeletedAptaTestQueriesDlg.SelectDeletedAptaTestQueriesDlg.Execute(appStorageUnit, out queries);
        }
    }
}
