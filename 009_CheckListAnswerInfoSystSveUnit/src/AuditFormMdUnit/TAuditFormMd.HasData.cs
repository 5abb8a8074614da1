using MvModelUnit;

namespace AuditFormMdUnit
{
    public partial class TAuditFormMd
    {
        /// <summary>
        /// Whether the form holds anything the user entered: a field with a value (not empty, not "0": an unchecked toggle
        /// or a zero) or a grid with rows, anywhere below the form. The printouts print nothing of a form without.
        /// </summary>
        public virtual bool GetHasData(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return HoldsData(this);
        }

        static bool HoldsData(TMd Model)
        {
            if (Model is TGridMd)
                return ((TGridMd)Model).RowCount() > 0;
            if (Model is TFldMd)
            {
                string Value = Model.ValueAsString();
                return !string.IsNullOrEmpty(Value) && Value != "0";
            }
            for (int I = 0; I < Model.ModelCount(); I++)
                if (HoldsData(Model.GetModel(I)))
                    return true;
            return false;
        }
    }
}
