using AuditStorageUnit;
using ReRowManagerDocumentUnit;
using System.Windows;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Show the account row manager view 
    /// </summary>
    public class AccountRowManagerViewCommand : BaseCommand
    {
        bool showIncome;
        string guid = "{C49DA2CE-2719-4155-B19A-8022D9DB08DA}";
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="commandDescription"></param>
        public AccountRowManagerViewCommand(string commandDescription, bool ShowIncome)
        {
            this.CommandDesecription = commandDescription;
            showIncome = ShowIncome;
        }

        /// <summary>
        /// This method will be called to execute the command related action.
        /// </summary>
        /// <param name="parameter">The  parameter will be the same as the CommandParameter set in the XAML. (can be null)</param>
        public override void Execute(object parameter)
        {
            Classes.Log.Msg("{E71E6784-C513-40AC-A0D3-BBF200344587}", LogNetUnit.TLogLevel.Level0, LogNetUnit.TLogType.Normal, "=> AccountRowManagerViewCommand");
            Classes.LogFunctionCount.Add("{B96AD7AE-3858-4159-9E69-F9C18639DDED}");
            // The model is inserted and its combo index is set before the tree item executes, so
            // the index is already in place when the view opens.
            DataModelTypes.IMEPModel mod = App.auditApp.ActiveStorageUnit.AuditManager.InsertReRowManagerModel();
            // The as-cast gives null if the inserted model is not a TReRowManagerModel. The next
            // line dereferences the result.
            TReRowManagerModel model = mod as TReRowManagerModel;
            // Index 0 when showIncome is true, otherwise 1. For example, passing ShowIncome false
            // selects index 1.
            model.LastSelectRowManagerComboBoxIndex = this.showIncome ? 0 : 1;

            MvNavigationTreeUnit.TItemMd itemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid(guid, App.auditApp.ActiveStorageUnit.GetTreeModel(false));
            if (itemMd != null)
                itemMd.Execute();

            Classes.Log.Msg("{48E9B277-CD93-4D95-92CB-9C1C714407F7}", LogNetUnit.TLogLevel.Level0, LogNetUnit.TLogType.Normal, "AccountRowManagerViewCommand =>");

        }

        public override bool CanExecute(object parameter)
        {
            return IsOtherThanStartPageActive();
        }

    }
}
