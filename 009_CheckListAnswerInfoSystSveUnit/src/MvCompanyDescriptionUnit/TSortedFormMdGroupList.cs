using System.Collections.Generic;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvCompanyDescriptionUnit
{
    /// <summary>
    /// The forms of the file's navigation tree whose model class derives from a given form class, in tree order; only
    /// forms whose data the file holds (opened forms) are listed.
    /// </summary>
    public class TSortedFormMdGroupList : ISortedFormMdGroupList
    {
        readonly List<AuditFormMdUnit.TAuditFormMd> FForms = new List<AuditFormMdUnit.TAuditFormMd>();

        public TSortedFormMdGroupList(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, System.Type FormClass)
        {
            if (AppStorageUnit != null)
                Add(AppStorageUnit.GetTreeModel(false), FormClass);
        }

        void Add(TMd Item, System.Type FormClass)
        {
            if (Item == null)
                return;
            TMvFormItemMd FormItem = Item as TMvFormItemMd;
            if (FormItem != null)
            {
                AuditFormMdUnit.TAuditFormMd.MetaClass Meta = FormItem.GetFormMetaClass();
                AuditFormMdUnit.TAuditFormMd Form = Meta != null && FormClass.IsAssignableFrom(Meta.InstanceType) ? FormItem.GetAuditFormMd() : null;
                if (Form != null)
                    FForms.Add(Form);
            }
            for (int I = 0; I < Item.ModelCount(); I++)
                Add(Item.GetModel(I), FormClass);
        }

        public int FormCount
        {
            get { return FForms.Count; }
        }

        public AuditFormMdUnit.TAuditFormMd get_Forms(int Index)
        {
            return FForms[Index];
        }
    }
}
