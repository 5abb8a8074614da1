/*
 * Builds WPF menu entries from a tree of TItemMd models. Menu models become AuditTopMenuItem
 * entries inserted into the given Menu at a moving insertion point, and their child models become
 * nested MenuItems, built recursively. Each sub-entry holds an AuditAutoCommand that stores only
 * the model's address string. The model is looked up again in the active storage unit whenever the
 * command runs, or when the entry loads and its visibility is refreshed. ClearGeneratedMenu
 * removes only AuditTopMenuItem entries and leaves every other item in the menu in place.
 */
using System.Windows.Controls;
using System.Windows;
using MvNavigationTreeUnit;
using MvModelUnit;
using MenuBarGeneratorInterfaceUnit;

namespace WeltaTix.Classes
{
    public class AuditMenuBuilder : IMenuBarGenerator
    {
        /// <summary>
        /// Index in menu.Items at which the first generated top entry is placed.
        /// </summary>
        private int insertPoint;
        private Menu menu = null;

        public AuditMenuBuilder(Menu menu, int insertPoint)
        {
            this.menu = menu;
            this.insertPoint = insertPoint;
        }

        public void ClearGeneratedMenu()
        {
            // Walking backwards keeps RemoveAt from shifting the indices of items not yet visited.
            for (int i = menu.Items.Count - 1; i >= 0; i--)
                if (menu.Items[i] is AuditTopMenuItem) menu.Items.RemoveAt(i);
        }

        public void GenerateMenuFromRootItem()
        {
        }

        private AuditTopMenuItem NewTopItemMenu(TItemMd itemMd, int insertionPoint)
        {
            AuditTopMenuItem item = new AuditTopMenuItem();
            item.Header = itemMd.Caption;
            // Insert pushes the item already at insertionPoint, and every item after it, one place
            // to the right.
            menu.Items.Insert(insertionPoint, item);
            return item;
        }

        private System.Windows.Controls.MenuItem NewSubItem(TItemMd itemMd)
        {
            System.Windows.Controls.MenuItem item = new System.Windows.Controls.MenuItem();
            item.Header = itemMd.Caption;
            // Only the address is kept, so the command acts on whatever model sits at that address
            // in the storage unit that is active when it runs.
            item.Command = new AuditAutoCommand(itemMd.GetAddress().GetAsString());
            // Visibility is recomputed by OnLoad each time this entry raises Loaded, not fixed
            // when the menu is built.
            item.Loaded += OnLoad;
            return item;
        }

        private void GenerateMenuSubItems(TItemMd itemMd, MenuItem parentMenuItem, AuditStorageUnit.TAuditStorageUnit auditStorageUnit)
        {
            // An invisible model is skipped together with its whole subtree.
            if (!itemMd.GetVisible(auditStorageUnit))
                return;

            // A command item whose own entry cannot run it (a top menu, or an entry with children)
            // adds an entry for itself under it, besides any child entries; a leaf entry already
            // carries its own command.
            if (itemMd.ItemType == TItemType.itCommand && (parentMenuItem is AuditTopMenuItem || itemMd.ModelCount() > 0))
                parentMenuItem.Items.Add(NewSubItem(itemMd));

            // Each child gets its own entry, and the recursion nests that child's children under
            // it.
            for (int i = 0; i < itemMd.ModelCount(); i++)
            {
                TItemMd currentItemMd = (TItemMd)itemMd.GetModel(i);
                System.Windows.Controls.MenuItem item = NewSubItem(currentItemMd);
                parentMenuItem.Items.Add(item);
                GenerateMenuSubItems(currentItemMd, item, auditStorageUnit);
            }
        }

        /// <summary>
        /// A child that is a menu with a non-empty ActiveStageStr becomes a top entry at
        /// insertPoint, and insertPoint then moves up by one. For example, starting at 2, two such
        /// children land at indices 2 and 3. insertPoint is passed by value, so entries added in a
        /// recursive call do not move the caller's insertion point.
        /// </summary>
        private void GenerateTopMenues(TItemMd startItemMd, int insertPoint, AuditStorageUnit.TAuditStorageUnit auditStorageUnit)
        {
            for (int i = 0; i < startItemMd.ModelCount(); i++)
            {
                var currentItemMd = (TItemMd)startItemMd.GetModel(i);
                if (currentItemMd.IsMenu && !currentItemMd.ActiveStageStr.Equals(string.Empty))
                {
                    AuditTopMenuItem topMenuItem = NewTopItemMenu(currentItemMd, insertPoint);
                    if (topMenuItem != null)
                    {
                        GenerateMenuSubItems(currentItemMd, topMenuItem, auditStorageUnit);
                        insertPoint++;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    GenerateTopMenues(currentItemMd.GetModel(i) as TItemMd, insertPoint, auditStorageUnit);
                }
            }
        }

        private void OnLoad(object sender, RoutedEventArgs e)
        {
            if (sender is MenuItem)
            {
                MenuItem menuItem = (MenuItem)sender;
                // Every entry built by NewSubItem carries an AuditAutoCommand; a command of
                // another type here would throw InvalidCastException.
                AuditAutoCommand command = (AuditAutoCommand)menuItem.Command;
                AuditStorageUnit.TAuditStorageUnit auditStorage = App.auditApp.ActiveStorageUnit;
                if (command != null)
                {
                    TItemMd itemMd = command.GetItemMd();
                    // If no model is found at the address, the entry keeps its current visibility.
                    if (itemMd != null)
                        menuItem.Visibility = itemMd.GetVisible(auditStorage) ? Visibility.Visible : Visibility.Collapsed;
                }
            }
        }
    }

    /// <summary>
    /// Command that finds its TItemMd by address in the active storage unit each time it is used.
    /// If no model is found, Execute does nothing and GetItemMd returns null.
    /// </summary>
    public class AuditAutoCommand : WeltaTix.Commands.BaseCommand
    {
        string itemMdAddress;
        public AuditAutoCommand(string itemMdAddress)
        {
            this.itemMdAddress = itemMdAddress;
        }

        public override void Execute(object parameter)
        {
            TItemMd itemMd = (TItemMd)App.auditApp.ActiveStorageUnit.ModelManager.GetModelWithAddress(itemMdAddress);
            if (itemMd != null)
                itemMd.Execute();
        }

        public TItemMd GetItemMd()
        {
            return (TItemMd)App.auditApp.ActiveStorageUnit.ModelManager.GetModelWithAddress(itemMdAddress);
        }
    }

    /// <summary>
    /// Marker subclass with no members; ClearGeneratedMenu uses its type to tell generated top
    /// entries from the menu's other items.
    /// </summary>
    public class AuditTopMenuItem : MenuItem
    {

    }

}
