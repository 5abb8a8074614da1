using MvModelUnit;

namespace MvWorkPaperUnit
{
    public partial class TMvWorkPaperModel
    {
        /// <summary>
        /// The kind of the work paper: that of the navigation tree's work paper of the form's post (pkUndef when the tree
        /// has none).
        /// </summary>
        public ReTypes.TMvWorkPaperKind Kind
        {
            get
            {
                BaseAppStorageUnit.TBaseAppStorageUnit StorageUnit = ItemMd == null ? null : MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(ItemMd);
                MvNavigationTreeUnit.TWorkpaperItemMd Item = StorageUnit == null ? null : FindWorkPaper(StorageUnit.GetTreeModel(false), ItemMd.FormId);
                return Item != null ? Item.Kind : ReTypes.TMvWorkPaperKind.pkUndef;
            }
        }

        static MvNavigationTreeUnit.TWorkpaperItemMd FindWorkPaper(TMd Item, string Post)
        {
            if (Item == null)
                return null;
            MvNavigationTreeUnit.TWorkpaperItemMd WorkPaper = Item as MvNavigationTreeUnit.TWorkpaperItemMd;
            if (WorkPaper != null && WorkPaper.Post == Post)
                return WorkPaper;
            for (int I = 0; I < Item.ModelCount(); I++)
            {
                WorkPaper = FindWorkPaper(Item.GetModel(I), Post);
                if (WorkPaper != null)
                    return WorkPaper;
            }
            return null;
        }

        /// <summary>A work paper has data when its form holds any, or when the audit programme holds its post.</summary>
        public override bool GetHasData(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return base.GetHasData(AppStorageUnit) || (ItemMd != null && MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostModel(AppStorageUnit, ItemMd.FormId, 1) != null);
        }
    }
}
