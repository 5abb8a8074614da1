/*
 * Shows the deleted test-query picker and collects the queries the user checked. The out list is
 * always created, so it is empty after a cancel. Returns true only when the user confirmed and at
 * least one query was checked.
 */
using AptaTestTypesUnit;
using AuditStorageUnit;
using BaseAppStorageUnit;
using System.Collections.Generic;
using System.Windows;

namespace WeltaTix.Dialogs.SelectDeletedAptaTestQueriesDlg
{
    public static class SelectDeletedAptaTestQueriesDlg
    {
        public static bool Execute(TBaseAppStorageUnit appStorageUnit, out List<TAptaTestQuery> result)
        {
            result = new List<TAptaTestQuery>();

            var dlg = new SelectDeletedAptaTestQueriesView
            {
                DataContext = new SelectDeletedAptaTestQueriesViewModel(appStorageUnit)
            };


            // A null dialog result would throw on this cast rather than count as cancel.
            if ((bool)dlg.ShowDialog())
            {

                foreach (var temp in (dlg.DataContext as SelectDeletedAptaTestQueriesViewModel).RemovedTestQuestions)
                {
                    if (temp.IsSelected)
                    {
                        result.Add(temp.Query);
                    }
                }

                return result.Count > 0;
            }
            else
                return false;
        }

    }
}
