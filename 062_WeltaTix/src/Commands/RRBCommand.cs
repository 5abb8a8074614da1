using DataModelTypes;
using MvNavigationTreeUnit;
using System.Windows;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Show the RRB report page 
    /// </summary>
    class RRBCommand : BaseCommand
    {
        /// <summary>
        /// Guid of the navigation tree item that opens the RRB report page.
        /// </summary>
        string guid = "{ADC6B2C5-2E49-4834-A0AB-95D39DB235C3}";
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="commandDescription"></param>
        public RRBCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
            this.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// This method will be called to execute the command related action.
        /// </summary>
        /// <param name="parameter">The  parameter will be the same as the CommandParameter set in the XAML. (can be null)</param>
        public override void Execute(object parameter)
        {
            Classes.Log.Msg("{F456C5F5-BD13-4520-AAE0-75DAF7D415E4}", LogNetUnit.TLogLevel.Level0, LogNetUnit.TLogType.Normal, "=> RrbCommand");
            Classes.LogFunctionCount.Add("{D8AD5855-F621-4622-8D37-1B6692E84B87}");

            // ActiveStorageUnit is dereferenced without a null check. If no tree item has this
            // guid, nothing is executed.
            TItemMd itemMd = TItemMd.FindItemMdFromGuid(guid, App.auditApp.ActiveStorageUnit.GetTreeModel(false));
            if (itemMd != null)
                itemMd.Execute();
            Classes.Log.Msg("{9B9769EE-1E9F-4267-9AF8-1DDDCF4F29F7}", LogNetUnit.TLogLevel.Level0, LogNetUnit.TLogType.Normal, "RrbCommand =>");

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
