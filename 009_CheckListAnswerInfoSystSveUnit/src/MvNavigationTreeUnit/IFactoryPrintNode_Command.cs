namespace MvNavigationTreeUnit
{
    /// <summary>
    /// Makes the print node of a command item of the navigation tree (the program registers its factory at start;
    /// a command that prints nothing gives nil).
    /// </summary>
    [Borland.Delphi.TUnitName("MvNavigationTreeUnit")]
    public interface IFactoryPrintNode_Command
    {
        PrintTreeUnit.TPrintNode CreatePrintNode(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TCommandItemMd ItemMd);
    }
}
