using AccountClaimConnectionUnit;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvRoutineDescriptionUnit
{
    public partial class TMvRoutineDescriptionModel
    {
        public const string cConclusionOfTests = "conclusion-of-tests";
        public const string cObservations = "observations";

        /// <summary>
        /// The conclusions of the tests and the observations of the document's routines: for each routine description
        /// form whose data the file holds (in the order of the navigation tree; only the one with the id FormId when it
        /// is given), the caption of its form and its conclusion of tests and observations, each part on lines of its
        /// own; a routine with neither is left out.
        /// </summary>
        public static IFormMemoList GetRoutineDescriptionConclusionOfTestsAndObservations(jn Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string FormId)
        {
            TFormMemoList Result = new TFormMemoList();
            AddConclusions(Result, AppStorageUnit.GetTreeModel(false), FormId);
            return Result;
        }

        static void AddConclusions(TFormMemoList List, TMd Item, string FormId)
        {
            if (Item == null)
                return;
            TMvFormItemMd FormItem = Item as TMvFormItemMd;
            AuditFormMdUnit.TAuditFormMd.MetaClass Meta = FormItem == null ? null : FormItem.GetFormMetaClass();
            if (Meta != null && typeof(TMvRoutineDescription_Model).IsAssignableFrom(Meta.InstanceType) && (FormId == "" || Borland.Vcl.Units.SysUtils.AnsiSameText(FormItem.FormId, FormId)))
            {
                TMd Form = FormItem.GetAuditFormMd();
                string Memo = Join(MemoText(Form, cConclusionOfTests), MemoText(Form, cObservations));
                if (Memo != "")
                    List.Add(FormItem.Caption, Memo);
            }
            for (int I = 0; I < Item.ModelCount(); I++)
                AddConclusions(List, Item.GetModel(I), FormId);
        }

        static string MemoText(TMd Form, string Id)
        {
            TStrMd Memo = Form == null ? null : Form.FindModel(Id, false) as TStrMd;
            return Memo == null || Memo.Value == null ? "" : Memo.Value.Trim();
        }

        static string Join(string First, string Second)
        {
            return First == "" ? Second : Second == "" ? First : First + "\r\n" + Second;
        }
    }
}
