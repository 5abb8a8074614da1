using MvModelUnit;

namespace MvAssignmentEntryUnit
{
    public partial class TMvAssignmentEntryModel
    {
        /// <summary>The assignment entry form of the year at aYear ("/root/years[1]/"); nil when the file has none.</summary>
        public static TMvAssignmentEntryModel GetAssignmentEntryModel(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string aYear)
        {
            return AppStorageUnit.ModelManager.GetModelWithAddress(aYear + Metaclass.Instance.GroupString() + "/" + Metaclass.Instance.HardCodedFormId()) as TMvAssignmentEntryModel;
        }

        /// <summary>The assignment entry form the item opens; nil while it has no data.</summary>
        public static TMvAssignmentEntryModel GetAssignmentEntryModel(MvNavigationTreeUnit.TMvFormItemMd ItemMd)
        {
            return ItemMd.GetAuditFormMd() as TMvAssignmentEntryModel;
        }

        /// <summary>A new financial year: the assignment goes on with its staff and extent; the budget's figures become last year's cost.</summary>
        public static void ConvertYear(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            TGridMd Budget = GetBudgetGrid(AppStorageUnit);
            if (Budget == null || Budget.FindModel("cost") == null || Budget.FindModel("cost-last-year") == null)
                return;
            for (int Row = 0; Row < Budget.RowCount(); Row++)
            {
                ((TFloatMd)Budget.GetCell("cost-last-year", Row)).Value = ((TFloatMd)Budget.GetCell("cost", Row)).Value;
                ((TFloatMd)Budget.GetCell("cost", Row)).Value = 0;
            }
        }

        /// <summary>Gives the budget a column of hours for each person of the staff that it lacks (the column's id the person's id).</summary>
        public static void UpdateAssignmentStaffInBudget(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            TMvAssignmentEntryModel Form = GetAssignmentEntryModel(AppStorageUnit, CompDataUnit.TCompData.MakeYearsStr(1) + "/");
            TGridMd Budget = GetBudgetGrid(AppStorageUnit);
            TGridMd Staff = Form == null ? null : Form.FindModel(cStaff) as TGridMd;
            if (Budget == null || Staff == null || Staff.FindModel("guid") == null)
                return;
            for (int Row = 0; Row < Staff.RowCount(); Row++)
            {
                string Person = Staff.GetCell("guid", Row).ValueAsString();
                if (Person != "" && Budget.FindModel(Person) == null)
                    Budget.InsertColumn(Budget.ModelCount(), new TColMd(Person, new TFloatMd("", 0)));
            }
        }

        /// <summary>A budget without operations gets a first row to fill in.</summary>
        public static void UpdateBudgetRowsFromTemplate(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            TGridMd Budget = GetBudgetGrid(AppStorageUnit);
            if (Budget != null && Budget.ModelCount() > 0 && Budget.RowCount() == 0)
                Budget.AddRow();
        }
    }
}
