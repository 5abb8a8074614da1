/*
 * Constructors for the budget, instructions and selection planning printouts; each forwards its
 * report name, storage, form item and form address to the base and does nothing more.
 */
using BaseAppStorageUnit;
using MvNavigationTreeUnit;

namespace PrintPlanningUnit
{
    // The constructors of the budget, instructions and selection printouts and their class references' singletons (no
    // other file holds them).
    public partial class TPrintBudgetPlanning
    {
        public static qn bqy;

        /// <summary>
        /// Adds no setup of its own; the same four arguments go in the same order to the base, as
        /// in the two constructors below.
        /// </summary>
        public TPrintBudgetPlanning(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }

    public partial class TPrintInstructionsPlanning
    {
        public static qo bqz;

        public TPrintInstructionsPlanning(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }

    public partial class TPrintSelectionPlanning
    {
        public static qp bra;

        public TPrintSelectionPlanning(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }
}
