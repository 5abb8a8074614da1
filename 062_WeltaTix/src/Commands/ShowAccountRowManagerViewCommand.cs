/*
 * Command that opens the account row manager view. Execute gets a model from
 * InsertReRowManagerModel on the active storage unit's audit manager and passes it to the main
 * form's view manager to display. Entry and exit trace messages and a call counter surround the
 * work. CanExecute enables the command only while something other than the start page is active.
 */
using AuditAppUnit.Units;
using AuditStorageUnit;
using DataModelTypes;
using CYVEVIAModelUnit;
using WeltaTix.Classes;

namespace WeltaTix.Commands
{
    internal class ShowAccountRowManagerViewCommand : BaseCommand
    {
        public ShowAccountRowManagerViewCommand(string commandDescription)
        {
            CommandDesecription = commandDescription;
        }

        #region Public Methods

        public override void Execute(object parameter)
        {
            Log.Msg("{21AF832F-DB17-43F7-A00B-D33B46595B7D}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltCodeTracking, "=> ShowAccountRowManagerViewCommand");
            LogFunctionCount.Add("{8614AD32-1AC8-4B76-AAB0-5E30BD67FBA9}");

            TAuditStorageUnit auditStorageUnit = App.auditApp.ActiveStorageUnit;
            TMEPModel model = auditStorageUnit.AuditManager.InsertReRowManagerModel();
            AuditAppUnit.Units.AuditAppUnit.NewMainForm.ViewManager.ShowView(model, null);

            Log.Msg("{FAC587F3-7295-4691-B814-DB2B51ABD814}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltCodeTracking, "ShowAccountRowManagerViewCommand =>");
        }

        public override bool CanExecute(object parameter)
        {
            return IsOtherThanStartPageActive();
        }

        #endregion
    }
}
