using MvNavigationTreeUnit;

namespace AuditManagerUnit
{
    public partial class TAuditManager
    {
        /// <summary>The navigation tree of the document whose model manager this is (inserted when Force and it has none).</summary>
        public TItemMd GetTreeModel(bool Force)
        {
            AuditStorageUnit.TAuditStorageUnit Document = (StorageUnit == null ? null : StorageUnit.Owner as AuditStorageUnit.TAuditStorageUnit);
            return Document == null ? null : Document.GetTreeModel(Force);
        }

        /// <summary>The form item of the document's tree that opens the form FormId of the form class FormClass; nil when none does.</summary>
        public TMvFormItemMd FindTreeItemMd(AuditFormMdUnit.TAuditFormMd.MetaClass FormClass, string FormId)
        {
            return FindFormItem(GetTreeModel(false), MvModelUnit.TMd.ClassName(FormClass), FormId);
        }

        static TMvFormItemMd FindFormItem(MvModelUnit.TMd Item, string ClassName, string FormId)
        {
            if (Item == null)
                return null;
            TMvFormItemMd FormItem = Item as TMvFormItemMd;
            if (FormItem != null && FormItem.ModelClassName == ClassName && Borland.Vcl.Units.SysUtils.AnsiSameText(FormItem.FormId, FormId))
                return FormItem;
            for (int I = 0; I < Item.ModelCount(); I++)
            {
                TMvFormItemMd Found = FindFormItem(Item.GetModel(I), ClassName, FormId);
                if (Found != null)
                    return Found;
            }
            return null;
        }
    }
}
