using System.Collections.Generic;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace PrintOwnReportUnit
{
    /// <summary>
    /// The content of an own report: a page for each form of the document that adds notes to it, in the order of
    /// the navigation tree.
    /// </summary>
    public partial class TOwnReportData
    {
        internal readonly List<TOwnReportPage> FPages = new List<TOwnReportPage>();

        public TOwnReportData()
        {
        }

        public int PageCount
        {
            get { return FPages.Count; }
        }

        public TOwnReportPage get_Pages(int Index)
        {
            return FPages[Index];
        }

        /// <summary>
        /// Gathers the notes of the document's forms as the options ask: each form item of the navigation tree whose
        /// form has data adds its notes to a page of its own; a form that adds none leaves no page.
        /// </summary>
        public void Collect(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, ReTypes.TOwnReportOptions Options)
        {
            CollectItems(AppStorageUnit, AppStorageUnit.GetTreeModel(false), Options);
        }

        void CollectItems(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TMd Item, ReTypes.TOwnReportOptions Options)
        {
            if (Item == null)
                return;
            TMvFormItemMd FormItem = Item as TMvFormItemMd;
            AuditFormMdUnit.TAuditFormMd Form = FormItem == null ? null : FormItem.GetAuditFormMd();
            if (Form != null)
            {
                TOwnReportPage Page = new TOwnReportPage(FormItem.Caption);
                Form.AddOwnReportData(AppStorageUnit, FormItem, Options, Page);
                if (Page.NoteCount > 0)
                    FPages.Add(Page);
            }
            for (int I = 0; I < Item.ModelCount(); I++)
                CollectItems(AppStorageUnit, Item.GetModel(I), Options);
        }

        public void Free()
        {
            Dispose();
        }

        public void Dispose()
        {
            FPages.Clear();
        }

        public partial class Meta
        {
            public static Meta Instance;
        }
    }
}
