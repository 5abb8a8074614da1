using Borland.Vcl.Units;
using MvModelUnit;

namespace MvNavigationTreeUnit
{
    public partial class TWorkpaperItemMd
    {
        /// <summary>
        /// Runs the work paper of the post Post (without case) in the document's navigation tree; false when the tree has
        /// none.
        /// </summary>
        public static bool ExecuteWorkPaper(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Post)
        {
            TWorkpaperItemMd Item = AppStorageUnit == null ? null : Find(AppStorageUnit.GetTreeModel(false), Post ?? "");
            if (Item == null)
                return false;
            Item.Execute();
            return true;
        }

        static TWorkpaperItemMd Find(TMd Root, string Post)
        {
            if (Root == null)
                return null;
            TWorkpaperItemMd Item = Root as TWorkpaperItemMd;
            if (Item != null && SysUtils.AnsiSameText(Item.FPost, Post))
                return Item;
            for (int I = 0; I < Root.ModelCount(); I++)
            {
                TWorkpaperItemMd Found = Find(Root.GetModel(I), Post);
                if (Found != null)
                    return Found;
            }
            return null;
        }
    }
}
