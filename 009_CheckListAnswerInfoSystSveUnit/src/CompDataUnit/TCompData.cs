namespace CompDataUnit
{
    /// <summary>
    /// The company's data in a storage unit's model tree.
    /// </summary>
    [Borland.Delphi.TUnitName("CompDataUnit")]
    public partial class TCompData
    {
        /// <summary>
        /// The address of a financial year's model, "/root/years[1]" (index as the year list holds it).
        /// </summary>
        public static string MakeYearsStr(int Year)
        {
            return "/root/years[" + Borland.Vcl.Units.SysUtils.IntToStr(Year) + "]";
        }

        /// <summary>
        /// Financial year Year (1 the current one) as "yyyy-MM-dd - yyyy-MM-dd"; "" when the file has no such year.
        /// </summary>
        public static string GetWholeFinancialYear(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, int Year)
        {
            AuditStorageUnit.TAuditStorageUnit AuditStorageUnit = AppStorageUnit as AuditStorageUnit.TAuditStorageUnit;
            if (AuditStorageUnit == null || Year < 1 || Year > AuditStorageUnit.FinancialYears.Count)
                return "";
            FinancialYearsManagerUnit.TFinancialYear FinancialYear = AuditStorageUnit.FinancialYears.get_FinancialYears(Year - 1);
            return ((System.DateTime)FinancialYear.GetStartDate()).ToString("yyyy-MM-dd") + " - " + ((System.DateTime)FinancialYear.GetEndDate()).ToString("yyyy-MM-dd");
        }
    }
}
