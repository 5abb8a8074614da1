using System;
using System.Windows.Input;

namespace WeltaTix.Classes
{
    /// <summary>
    /// The program's commands by name, as the navigation tree's command items name them: "ShowAccountBalanceView" runs
    /// WeltaTix.Commands.ShowAccountBalanceViewCommand, when it can execute. The start registers it with the units.
    /// </summary>
    public class ProgramCommands : MvNavigationTreeUnit.IProgramCommands
    {
        public void ExecuteCommand(string CommandName)
        {
            Type type = GetType().Assembly.GetType("WeltaTix.Commands." + CommandName + "Command");
            if (type == null)
                return;
            ICommand command = (ICommand)Activator.CreateInstance(type, "");
            if (command.CanExecute(null))
                command.Execute(null);
        }
    }
}
