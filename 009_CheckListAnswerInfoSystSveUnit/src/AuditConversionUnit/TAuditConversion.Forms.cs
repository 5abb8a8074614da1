using MvModelUnit;
using MvNavigationTreeUnit;

namespace AuditConversionUnit
{
    public partial class TAuditConversion
    {
        /// <summary>
        /// Gives every navigation item that opens a form of OldFormClass (with the form id OldFormId; any form id when "") the
        /// form NewFormId of NewFormClass, and moves the old form's data into the new form (a value the new form makes too is
        /// replaced by the old one).
        /// </summary>
        protected internal void CnvTreeItemAndFormModel(AuditFormMdUnit.TAuditFormMd.MetaClass NewFormClass, string NewFormId, string OldFormId, AuditFormMdUnit.TAuditFormMd.MetaClass OldFormClass)
        {
            AuditStorageUnit.TAuditStorageUnit Storage = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;
            System.Collections.Generic.List<TMvFormItemMd> Items = new System.Collections.Generic.List<TMvFormItemMd>();
            CollectFormItems(Storage.GetTreeModel(false), TMd.ClassName(OldFormClass), OldFormId, Items);
            foreach (TMvFormItemMd Item in Items)
            {
                TMd OldForm = Item.GetAuditFormMd();
                Item.AuditFormMdStr = TMd.ClassName(NewFormClass);
                Item.FormId = NewFormId;
                if (OldForm == null)
                    continue;
                OldForm.Owner.ExtractModel(OldForm);
                TMd NewForm = Item.FormDataNeeded();
                while (OldForm.ModelCount() > 0)
                {
                    TMd Child = OldForm.GetModel(0);
                    TMd Made = NewForm.FindModel(Child.Id, false);
                    if (Made != null)
                        NewForm.RemoveModel(Made);
                    NewForm.AddModel(Child, true);
                }
                OldForm.Free();
            }
        }

        static void CollectFormItems(TMd Item, string ClassName, string FormId, System.Collections.Generic.List<TMvFormItemMd> Items)
        {
            if (Item == null)
                return;
            TMvFormItemMd FormItem = Item as TMvFormItemMd;
            if (FormItem != null && FormItem.ModelClassName == ClassName && (FormId == "" || FormItem.FormId == FormId))
                Items.Add(FormItem);
            for (int I = 0; I < Item.ModelCount(); I++)
                CollectFormItems(Item.GetModel(I), ClassName, FormId, Items);
        }
    }
}
