using MvModelUnit;

namespace CompDataUnit
{
    // The company's data that the fundamental data form and the financial years hold.
    public partial class TCompData
    {
        /// <summary>
        /// The first day of financial year Year (1 the current one) as "yyyy-MM-dd"; "" when the file has no such year.
        /// </summary>
        public static string GetStartFinancialYear(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, int Year)
        {
            FinancialYearsManagerUnit.TFinancialYear FinancialYear = GetFinancialYear(AppStorageUnit, Year);
            return FinancialYear == null ? "" : ((System.DateTime)FinancialYear.GetStartDate()).ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// The last day of financial year Year (1 the current one) as "yyyy-MM-dd"; "" when the file has no such year.
        /// </summary>
        public static string GetEndFinancialYear(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, int Year)
        {
            FinancialYearsManagerUnit.TFinancialYear FinancialYear = GetFinancialYear(AppStorageUnit, Year);
            return FinancialYear == null ? "" : ((System.DateTime)FinancialYear.GetEndDate()).ToString("yyyy-MM-dd");
        }

        /// <summary>The company's organisation number (the fundamental data's "corporate-idno-edit").</summary>
        public static string GetCompanyIdNo(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return GetFundamentalDataStr(AppStorageUnit, "corporate-idno-edit");
        }

        /// <summary>The company's form (the fundamental data's "company-type-combo").</summary>
        public static string GetCompanyType(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return GetFundamentalDataStr(AppStorageUnit, "company-type-combo");
        }

        static FinancialYearsManagerUnit.TFinancialYear GetFinancialYear(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, int Year)
        {
            AuditStorageUnit.TAuditStorageUnit AuditStorageUnit = AppStorageUnit as AuditStorageUnit.TAuditStorageUnit;
            if (AuditStorageUnit == null || Year < 1 || Year > AuditStorageUnit.FinancialYears.Count)
                return null;
            return AuditStorageUnit.FinancialYears.get_FinancialYears(Year - 1);
        }

        /// <summary>A text of the current year's fundamental data form; "" when the file has no such form or field.</summary>
        static string GetFundamentalDataStr(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Id)
        {
            TMd Form = MvFundamentalDataUnit.TMvFundamentalDataModel.GetFundamentalModel(MvFundamentalDataUnit.TMvFundamentalDataModel.Meta.Instance, AppStorageUnit, MakeYearsStr(1) + "/");
            TStrMd Field = Form == null ? null : Form.FindModel(Id, false) as TStrMd;
            return Field == null ? "" : Field.Value;
        }
    }
}
