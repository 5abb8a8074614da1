/*
 * Finds test queries present in the shipped question set but missing from the current audit, and
 * wraps each as a selectable row. The shipped set is read from AptaTestQuestions.xml in the
 * program folder. It is matched against the AptaQueryManager's questions by Id only.
 */
using AptaTestTypesUnit;
using AuditStorageUnit;
using BaseAppStorageUnit;
using CyveviaHelpersUnit;
using CyveviaSystemTypes;
using System.Collections.ObjectModel;
using WeltaTix.ViewModel;

namespace WeltaTix.Dialogs.SelectDeletedAptaTestQueriesDlg
{
    public class SelectDeletedAptaTestQueriesViewModel : ViewModelBase
    {
        #region Status

        public ObservableCollection<SelectableTestQuestion> RemovedTestQuestions { get; private set; }

        #endregion

        #region Init

        public SelectDeletedAptaTestQueriesViewModel(TBaseAppStorageUnit appStorageUnit)
        {
            RemovedTestQuestions = GetRemovedTestQuestions(appStorageUnit);
        }

        private ObservableCollection<SelectableTestQuestion> GetRemovedTestQuestions(TBaseAppStorageUnit appStorageUnit)
        {
            var removedQueries = new ObservableCollection<SelectableTestQuestion>();

            // The storage unit must be an audit storage unit; any other type yields null here and
            // the next line throws.
            AuditStorageUnit.TAuditStorageUnit auditStorageUnit = appStorageUnit as AuditStorageUnit.TAuditStorageUnit;

            var taNotifyApp = auditStorageUnit.TaQueryManager;
            var newChartOfAccountActive = auditStorageUnit.TaQueryManager.NewChartOfAccountsTypeActive();
            var dataProvider = auditStorageUnit.GetDataProvider();

            TAptaTestQueries originalAptaTestQuestions = new TAptaTestQueries();
            originalAptaTestQuestions.LoadFromFile(TMEPGlobal.ProgramPath + "AptaTestQuestions.xml");

            TAptaTestQueries currentAptaTestQuestions = (appStorageUnit as AuditStorageUnit.TAuditStorageUnit).AptaQueryManager.TestQuestions;

            // Nested scan by Id, so the cost grows with shipped count times current count; shipped
            // queries keep their file order in the result.
            for (int i = 0; i < originalAptaTestQuestions.Count; i++)
            {
                string questionsId = originalAptaTestQuestions[i].Id;

                bool found = false;
                for (int j = 0; j < currentAptaTestQuestions.Count; j++)
                {
                    // Id comparison is ordinal and case-sensitive.
                    if (questionsId.Equals(currentAptaTestQuestions[j].Id))
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                    removedQueries.Add(new SelectableTestQuestion(originalAptaTestQuestions[i], newChartOfAccountActive, taNotifyApp, dataProvider));
            }


            return removedQueries;
        }

        #endregion

    }


}
