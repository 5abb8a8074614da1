using AuditStorageUnit;
using DataModelTypes;
using System.Windows;

namespace WeltaTix.Commands
{
    public class AccountBalanceViewCommand : BaseCommand
    {
        /// <summary>
        /// Guid of the navigation tree item that opens the account balance view.
        /// </summary>
        string guid = "{0BE86A1B-AD4C-484B-8367-87D37CB92DD9}";

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="commandDescription"></param>
        public AccountBalanceViewCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
        }

        /// <summary>
        /// This method will be called to execute the command related action.
        /// </summary>
        /// <param name="parameter">The  parameter will be the same as the CommandParameter set in the XAML. (can be null)</param>
        public override void Execute(object parameter)
        {
            Classes.Log.Msg("{91EA843A-1A1D-484B-86A2-C68E55182B54}", LogNetUnit.TLogLevel.Level0, LogNetUnit.TLogType.Normal, "=> AccountBalanceViewCommand");
            Classes.LogFunctionCount.Add("{5FDD047C-7278-48BB-BE9F-16965E4163A8}");
            // ActiveStorageUnit is dereferenced without a null check. If no tree item has this
            // guid, nothing is executed.
            MvNavigationTreeUnit.TItemMd itemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid(guid, App.auditApp.ActiveStorageUnit.GetTreeModel(false));
            if (itemMd != null)
                itemMd.Execute();
            Classes.Log.Msg("{61A844AC-9E99-4651-AEB2-667FBBAED7A0}", LogNetUnit.TLogLevel.Level0, LogNetUnit.TLogType.Normal, "AccountBalanceViewCommand =>");

        }

        /// <summary>
        /// Enabled only while a page other than the start page is active.
        /// </summary>
        public override bool CanExecute(object parameter)
        {
            return IsOtherThanStartPageActive();
        }

    }
}
