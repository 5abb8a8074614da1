namespace CompDataUnit
{
    public partial class TCompData
    {
        /// <summary>
        /// Gives financial year Year (1 the current one) the first and last day StartDate and EndDate ("yyyy-MM-dd"; "" for
        /// none); nothing when the file has no such year.
        /// </summary>
        public static void SetFinancialYear(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string StartDate, string EndDate, int Year)
        {
            AuditStorageUnit.TAuditStorageUnit AuditStorageUnit = AppStorageUnit as AuditStorageUnit.TAuditStorageUnit;
            if (AuditStorageUnit == null || Year < 1 || Year > AuditStorageUnit.FinancialYears.Count)
                return;
            AuditStorageUnit.FinancialYears.ChangeFinancialYear(ParseDate(StartDate), ParseDate(EndDate), Year - 1);
        }

        static Borland.Delphi.TDateTime ParseDate(string Date)
        {
            return string.IsNullOrEmpty(Date) ? (Borland.Delphi.TDateTime)0 : System.DateTime.ParseExact(Date, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
