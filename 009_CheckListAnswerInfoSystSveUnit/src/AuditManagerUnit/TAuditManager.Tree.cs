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
            string ClassName = MvModelUnit.TMd.ClassName(FormClass);
            return TMvFormItemMd.Find(GetTreeModel(false), Item => Item.ModelClassName == ClassName && Borland.Vcl.Units.SysUtils.AnsiSameText(Item.FormId, FormId));
        }
    }
}
