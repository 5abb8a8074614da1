using MvModelUnit;
using MvNavigationTreeUnit;

namespace AuditFormHelperUnit
{
    /// <summary>Called with each form of a document.</summary>
    public delegate void TFormCallback(AuditFormMdUnit.TAuditFormMd Form);

    /// <summary>Called with each form of a document and the caller's value.</summary>
    public delegate void TFormCallbackWithParam(AuditFormMdUnit.TAuditFormMd Form, object Param);

    public partial class TAuditFormHelper
    {
        /// <summary>Calls Callback with the data of each form item of the document's navigation tree that has data, in tree order.</summary>
        public static void CallbackOnAllForms(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TFormCallback Callback)
        {
            CallbackOnAllFormsWithParam(AppStorageUnit, (Form, Param) => Callback(Form), null);
        }

        public static void CallbackOnAllFormsWithParam(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TFormCallbackWithParam Callback, object Param)
        {
            Walk(AppStorageUnit.GetTreeModel(false), Callback, Param);
        }

        static void Walk(TMd Item, TFormCallbackWithParam Callback, object Param)
        {
            if (Item == null)
                return;
            TMvFormItemMd FormItem = Item as TMvFormItemMd;
            if (FormItem != null)
            {
                AuditFormMdUnit.TAuditFormMd Form = FormItem.GetAuditFormMd();
                if (Form != null)
                    Callback(Form, Param);
            }
            for (int I = 0; I < Item.ModelCount(); I++)
                Walk(Item.GetModel(I), Callback, Param);
        }
    }
}
