using AccountsManagerInterfaceUnit;
using AMConstantsUnit;
using LogNetUnit;
using CYVEVIAMessagesUnit;
using System;
using ViewUtils;
using WeltaTix.Classes;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Repairs the accounts database of the active storage unit after the user confirms. All views
    /// are closed first, then the repair runs, and an error message appears when it does not reach
    /// its finished stage.
    /// </summary>
    class RepairDbCommand : BaseCommand
    {
        public RepairDbCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
        }

        public override void Execute(object parameter)
        {
            Log.Msg("{10B62194-967C-4EED-8E3A-7E3B69B8F631}", TLogLevel.LogInformation, TLogType.LogVerbose, "=> RepairDbCommand");
            LogFunctionCount.Add("{3F73BF3E-27A7-4B4A-A0B3-2D7B53AA90A0}");

            // Nothing happens, apart from logging, unless the user answers yes.
            if (TMEPMessages.AskMsg(101, "Are you sure?") == TAskMsgResult.amrYes) {
                
                // Views are closed before the repair starts, so no open view keeps working on the
                // database while it is being repaired.
                TViewUtils.CloseAllViews();
                
                // Repair !!
                bool success;
                try {
                    IRepairDbResult repairResult = App.auditApp.ActiveStorageUnit.AccountsManager.RepairAMDatabase();
                    TRepairDbStages stage = repairResult.GetRepairStage();

                    // The flag becomes true when the repair stops at any stage other than
                    // rdFinished; that true value is what triggers the error message below.
                    success = !(stage == TRepairDbStages.rdFinished);
                } catch (Exception) {
                    // Any exception during the repair, including a missing storage unit, also
                    // leads to the error message.
                    success = true;
                }

                if (success) {
                   TMEPMessages.ErrMsg(TErrMsgKind.err_DefUseCaseNotRaised, 100000, "Saldobalansens databas kunde inte repareras. Kontakta leverantörens tekniksupport.");
                }
            }

            Log.Msg("{1BA71D2E-9D1D-412E-8CD5-0D6326102BDE}", TLogLevel.LogInformation, TLogType.LogVerbose, "RepairDbCommand =>");
        }
    }
}
