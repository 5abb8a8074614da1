using MvModelUnit;
using MvNavigationTreeUnit;

namespace AuditTreeHelperUnit
{
    /// <summary>What CallbackOnSubtree calls for each navigation tree item.</summary>
    public delegate void TItemMdCallback(TItemMd ItemMd);

    public partial class TAuditTreeHelper
    {
        /// <summary>
        /// Calls Callback for Root and every item below it, parents before their sub-items; nothing for a nil root.
        /// </summary>
        public static void CallbackOnSubtree(TItemMd Root, TItemMdCallback Callback)
        {
            if (Root == null)
                return;
            Callback(Root);
            for (int I = 0; I < Root.ModelCount(); I++)
            {
                TItemMd Item = Root.GetModel(I) as TItemMd;
                if (Item != null)
                    CallbackOnSubtree(Item, Callback);
            }
        }
    }
}
