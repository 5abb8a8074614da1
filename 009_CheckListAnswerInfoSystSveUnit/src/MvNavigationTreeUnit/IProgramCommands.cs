namespace MvNavigationTreeUnit
{
    /// <summary>
    /// The program's commands by name, which the command items of the navigation tree run (the program registers them at
    /// start; a name the program has no command of runs nothing).
    /// </summary>
    [Borland.Delphi.TUnitName("MvNavigationTreeUnit")]
    public interface IProgramCommands
    {
        void ExecuteCommand(string CommandName);
    }
}
