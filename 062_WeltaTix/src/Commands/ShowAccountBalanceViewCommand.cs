/*
 * Command that opens the account-balances model view. Execute gets a model from
 * InsertAccountsBalancesModel on the active storage unit's audit manager and hands it to the main
 * form's view manager. The work is bracketed by entry and exit trace messages and a call counter.
 * CanExecute allows the command only while a page other than the start page is active.
 */
using AuditAppUnit.Units;
using AuditStorageUnit;
using DataModelTypes;
using CYVEVIAModelUnit;
using WeltaTix.Classes;

namespace WeltaTix.Commands
{
    internal class ShowAccountBalanceViewCommand : BaseCommand
    {
        public ShowAccountBalanceViewCommand(string commandDescription)
        {
            CommandDesecription = commandDescription;
        }

        #region Public Methods

        public override void Execute(object parameter)
        {
            Log.Msg("{3D8D907B-58E5-48FF-969F-E779EA48F9A9}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltCodeTracking, "=> ShowAccountBalanceViewCommand");
            LogFunctionCount.Add("{6EAB0951-B28C-47B7-AB44-111AC84DCBCB}");

            TAuditStorageUnit auditStorageUnit = App.auditApp.ActiveStorageUnit;
            TMEPModel model = auditStorageUnit.AuditManager.InsertAccountsBalancesModel();
            AuditAppUnit.Units.AuditAppUnit.NewMainForm.ViewManager.ShowView(model, null);

            Log.Msg("{DB25404E-268B-43F7-AB2B-F54BFF5F49D7}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltCodeTracking, "ShowAccountBalanceViewCommand =>");
        }

        public override bool CanExecute(object parameter)
        {
            return IsOtherThanStartPageActive();
        }

        #endregion
    }
}
