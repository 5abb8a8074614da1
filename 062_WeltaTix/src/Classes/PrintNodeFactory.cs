/*
 * Creates print nodes for command items: ShowImportControlView yields a SieImportControlPrintNode
 * from the storage unit and item, while a null item or any other command yields null.
 */
using PrintTreeUnit;
using WeltaTix.Modules.Imports.Sie;
using MvNavigationTreeUnit;
using BaseAppStorageUnit;

namespace WeltaTix.Classes
{
    public class PrintNodeFactory : IFactoryPrintNode_Command
    {
        public TPrintNode CreatePrintNode(TBaseAppStorageUnit AppStorageUnit, TCommandItemMd ItemMd)
        {
            if (ItemMd == null)
                return null;
            else if (ItemMd.CommandName == "ShowImportControlView")
                return new SieImportControlPrintNode(AppStorageUnit, ItemMd);


            return null;
        }
    }
}
