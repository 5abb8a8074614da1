/*
 * Imports CSV text data from the fixed file name TransferTable.csv into the active storage unit.
 */
using System.Windows;

namespace WeltaTix.Commands
{
    class ImportCSVTextDataCommand : BaseCommand
    {
        public ImportCSVTextDataCommand(string commandDescription)
        {
            CommandDesecription = commandDescription;
            Visibility = Visibility.Visible;
        }

        public override void Execute(object parameter)
        {
            string FileName = "TransferTable.csv";
            CSVTextDataTransferManagerUnit.TCSVTextDataTransferManager.ImportCSVData(App.auditApp.ActiveStorageUnit, FileName);
        }

        public override bool CanExecute(object parameter)
        {
            // The null check comes first so the lock, sharing and account-manipulation checks only
            // run when a storage unit is open.
            return (App.auditApp.ActiveStorageUnit != null) &&
                   !App.auditApp.ActiveStorageUnit.UserHasLockedFile &&
                  CurrentStorageUnitIsNotShared() &&
                  !App.auditApp.ActiveStorageUnit.UserControlHandler.LockAccountManipulation();
        }
    }
}
