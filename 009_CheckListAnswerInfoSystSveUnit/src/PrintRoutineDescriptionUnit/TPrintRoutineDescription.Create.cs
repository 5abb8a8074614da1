/*
 * Both printout classes get a constructor that passes its four arguments unchanged to the base
 * printout, and a static field for a class reference; neither field is assigned here, so each
 * reads null until it is set.
 */
using BaseAppStorageUnit;
using MvNavigationTreeUnit;

namespace PrintRoutineDescriptionUnit
{
    // The constructors of the routine description printouts and their class references' singletons (no other file holds them).
    public partial class TPrintRoutineDescriptionHead
    {
        public static TPrintRoutineDescriptionHeadClass PrintRoutineDescriptionHeadClassInstance;

        public TPrintRoutineDescriptionHead(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }

    public partial class TPrintRoutineDescriptionConsider
    {
        /// <summary>
        /// Static, so one value is shared by every instance, as with the head printout's field
        /// above.
        /// </summary>
        public static RoutineDescriptionConsiderMeta bss;

        public TPrintRoutineDescriptionConsider(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }
}
