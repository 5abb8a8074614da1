using BaseAppStorageUnit;
using MvNavigationTreeUnit;

namespace PrintErrorNotationSummaryUnit
{
    /// <summary>The printout of the error notation summary form (no other file holds its constructor).</summary>
    public partial class TPrintErrorNotationSummary
    {
        public TPrintErrorNotationSummary(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }

        public partial class uu
        {
            public static uu bzx;
        }
    }
}
