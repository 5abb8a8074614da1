using System;
using System.Windows.Input;

namespace WeltaTix.Classes
{
    /// <summary>
    /// The program's commands by name, as the navigation tree's command items name them: "ShowAccountBalanceView" runs
    /// WeltaTix.Commands.ShowAccountBalanceViewCommand. An item is clicked in an open document and runs its command
    /// whether or not the command's menu item would be enabled now (the import control's asks for a view shown). The start
    /// registers it with the units.
    /// </summary>
    public class ProgramCommands : MvNavigationTreeUnit.IProgramCommands
    {
        public void ExecuteCommand(string CommandName)
        {
            Type type = GetType().Assembly.GetType("WeltaTix.Commands." + CommandName + "Command");
            if (type == null)
                return;
            ICommand command = (ICommand)Activator.CreateInstance(type, "");
            command.Execute(null);
        }
    }
}
