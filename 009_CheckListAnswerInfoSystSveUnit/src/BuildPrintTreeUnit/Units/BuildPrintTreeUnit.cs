using MvModelUnit;
using MvNavigationTreeUnit;
using PrintTreeUnit;
using RePrintTreeClassUnit;

namespace BuildPrintTreeUnit.Units
{
    /// <summary>The print tree of a document, as the print dialog and the PDF of a whole document use it.</summary>
    public static class BuildPrintTreeUnit
    {
        /// <summary>
        /// The print tree of the document's navigation tree: an item with items under it becomes a headline, a form
        /// item the form's print node, a command item the print node the registered IFactoryPrintNode_Command makes
        /// of it (none when it makes none). Items the document does not show are left out; every printout starts
        /// unselected. Nil when the document has no navigation tree.
        /// </summary>
        public static TPrintTreeRoot BuildPrtTree(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            TItemMd Tree = AppStorageUnit == null ? null : AppStorageUnit.GetTreeModel(false);
            if (Tree == null)
                return null;
            TPrintTreeRoot Root = new TPrintTreeRoot(Tree.Caption);
            IFactoryPrintNode_Command Factory = (IFactoryPrintNode_Command)DelphiUnityUnit.TDelphiUnity.GetInstance().Resolve(typeof(IFactoryPrintNode_Command));
            AddItems(AppStorageUnit, Factory, Tree, Root);
            return Root;
        }

        static void AddItems(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, IFactoryPrintNode_Command Factory, TMd Parent, TPrintNode ParentNode)
        {
            for (int I = 0; I < Parent.ModelCount(); I++)
            {
                TItemMd Item = Parent.GetModel(I) as TItemMd;
                if (Item == null || !Item.GetVisible(AppStorageUnit))
                    continue;
                TPrintNode Node = null;
                if (Item is TMvFormItemMd)
                    Node = new TAuditFormPrintNode(AppStorageUnit, (TMvFormItemMd)Item);
                else if (Item is TCommandItemMd)
                    Node = Factory == null ? null : Factory.CreatePrintNode(AppStorageUnit, (TCommandItemMd)Item);
                else if (Item.ModelCount() > 0)
                    Node = new TRePrintNode(Item.Caption, true);
                if (Node == null)
                    continue;
                ParentNode.Add(Node);
                Node.OutlinePath = new System.Collections.Generic.List<string>(ParentNode.OutlinePath);
                Node.OutlinePath.Add(Node.Caption);
                if (Node.IsHeadline)
                    AddItems(AppStorageUnit, Factory, Item, Node);
            }
        }
    }
}
