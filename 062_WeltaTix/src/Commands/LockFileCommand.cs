/*
 * Lets the user lock the active file through the application. Execute hands the active storage
 * unit to the application's lock routine with a fixed ask result for the PDF question. CanExecute
 * allows it only away from the start page, for a file that is not shared and not already locked by
 * the user.
 */
using AuditStorageUnit;
using LogNetUnit;
using NewYearDocumentationPdfUnit;
using WeltaTix.Classes;

namespace WeltaTix.Commands
{
    class LockFileCommand : BaseCommand
    {
        public LockFileCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
        }

        public override void Execute(object parameter)
        {
            Log.Msg("{(1E2DA77C-51FA-4274-9E62-B9987DA1B173)}", TLogLevel.LogInformation, TLogType.LogVerbose, "=> LockFileCommand");
            LogFunctionCount.Add("{C11BBC3A-454C-4676-91CD-F45641B15D8C}");

            // The false flag and the preset answer are passed through unchanged; how they affect
            // the lock dialog is decided by UserLockFile.
            App.auditApp.UserLockFile(App.auditApp.ActiveStorageUnit, false, TAskResultNewYearDocumentationPdf.arYesSubAskResultCancel);

            Log.Msg("{07B42BC4-42F7-44F4-9778-2952311F8B2A}", TLogLevel.LogInformation, TLogType.LogVerbose, "LockFileCommand =>");
        }

        public override bool CanExecute(object parameter)
        {
            TAuditStorageUnit asu = App.auditApp.ActiveStorageUnit;
            // The unit's lock flag is read last, after the page and sharing checks.
            return  IsOtherThanStartPageActive() &&
                    CurrentStorageUnitIsNotShared() &&
                    !asu.UserHasLockedFile;
        }
    }
}
