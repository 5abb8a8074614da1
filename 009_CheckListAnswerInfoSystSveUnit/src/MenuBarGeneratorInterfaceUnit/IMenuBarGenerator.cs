using Borland.Delphi;

namespace MenuBarGeneratorInterfaceUnit
{
    /// <summary>
    /// Makes the main window's menus of the open document's navigation tree (its menu items), and takes them away again.
    /// </summary>
    [TUnitName("MenuBarGeneratorInterfaceUnit")]
    public interface IMenuBarGenerator
    {
        void ClearGeneratedMenu();
        void GenerateMenuFromRootItem();
    }
}
