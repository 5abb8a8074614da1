/*
 * Declares the constructors of six description list printouts and one static field on each. Every
 * constructor forwards report name, storage unit, form item model and form address unchanged to
 * its base, so these printouts add no state of their own here.
 */
using BaseAppStorageUnit;
using MvNavigationTreeUnit;

namespace PrintDescriptionListUnit
{
    // The constructors of the description list printouts and their class references' singletons (no other file holds them).
    public partial class TPrintAI_Friendship
    {
        public static rr btr;

        /// <summary>
        /// The field above is static, so one value serves every instance of this printout. This
        /// constructor, like the five after it, only delegates to the base.
        /// </summary>
        public TPrintAI_Friendship(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }

    public partial class TPrintAI_Fright
    {
        public static rt btt;

        public TPrintAI_Fright(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }

    public partial class TPrintAI_InternalScrutiny
    {
        public static rn btn;

        public TPrintAI_InternalScrutiny(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }

    public partial class TPrintAI_Other
    {
        public static rx btx;

        public TPrintAI_Other(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }

    public partial class TPrintAI_PartnerStanding
    {
        public static rp btp;

        public TPrintAI_PartnerStanding(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }

    public partial class TPrintAI_SelfInterest
    {
        public static rv btv;

        public TPrintAI_SelfInterest(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }
}
