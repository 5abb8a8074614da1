/*
 * Declares the constructors of the company description printouts and one static field per
 * printout. Each constructor passes its report name, storage unit, form item model and form
 * address unchanged to its base. The information system printout also has a small helper that
 * trims text. Nothing here prints or reads shared state.
 */
using BaseAppStorageUnit;
using MvNavigationTreeUnit;

namespace PrintCompanyDescriptionUnit
{
    // The constructors of the company description printouts and their class references' singletons (no other file holds them).
    public partial class TPrintCompanyDescriptionBase
    {
        public partial class CompanyDescriptionBaseMeta
        {
            /// <summary>
            /// Unlike the sibling fields below, this one sits inside the nested
            /// CompanyDescriptionBaseMeta class, so it is reached as
            /// TPrintCompanyDescriptionBase.CompanyDescriptionBaseMeta.bsv.
            /// </summary>
            public static CompanyDescriptionBaseMeta bsv;
        }
    }

    public partial class TPrintSummaryCompanyDescription
    {
        public static SummaryCompanyDescriptionMeta bsu;

        /// <summary>
        /// Passes all four arguments straight to the base constructor and adds no setup of its own.
        /// The constructors below follow the same pattern, so any state a printout needs comes from
        /// its base.
        /// </summary>
        public TPrintSummaryCompanyDescription(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }

    public partial class TPrintBusinessDescription
    {
        public static BusinessDescriptionMeta bsw;

        public TPrintBusinessDescription(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }

    public partial class TPrintOwnerManagementDescription
    {
        public static OwnerManagementDescriptionMeta bsx;

        public TPrintOwnerManagementDescription(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }

    public partial class TPrintPlainCompanyDescription
    {
        public static PlainCompanyDescriptionMeta bsy;

        public TPrintPlainCompanyDescription(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }

    public partial class TPrintBookkeepingPrinciplesCompanyDescription
    {
        public static BookkeepingPrinciplesMeta bsz;

        public TPrintBookkeepingPrinciplesCompanyDescription(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }

    public partial class TPrintInformationSystemCompanyDescription
    {
        /// <summary>A text to print in the middle of the page's width as a memo: without the blanks and breaks around it.</summary>
        static string centreText(string Text)
        {
            // Null becomes an empty string, and only leading and trailing whitespace is removed,
            // so "  Revenue \r\n" yields "Revenue" and null yields "". Inner blanks and line
            // breaks stay, and nothing here measures or positions the text.
            return (Text ?? "").Trim();
        }

        /// <summary>
        /// Being static, this one value is shared by every instance of the printout rather than
        /// held per instance.
        /// </summary>
        public static ra bta;

        public TPrintInformationSystemCompanyDescription(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }

    public partial class TPrintMaterialityNumber
    {
        public static rb btb;

        public TPrintMaterialityNumber(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }

    public partial class TPrintItEnvironmentCompanyDescription
    {
        public static rc btc;

        public TPrintItEnvironmentCompanyDescription(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }

    public partial class TPrintInregularityAndErrorsCompanyDescription
    {
        public static rd btd;

        public TPrintInregularityAndErrorsCompanyDescription(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }
}
