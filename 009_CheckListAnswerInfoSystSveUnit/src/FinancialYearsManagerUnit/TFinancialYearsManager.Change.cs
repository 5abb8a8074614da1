using Borland.Delphi;

namespace FinancialYearsManagerUnit
{
    public partial class TFinancialYearsManager
    {
        /// <summary>Gives the year at Index the dates StartDate to EndDate.</summary>
        public void ChangeFinancialYear(TDateTime StartDate, TDateTime EndDate, int Index)
        {
            FFinancialYears[Index] = new TFinancialYear(StartDate, EndDate);
        }

        /// <summary>Deletes the last year the file holds (the earliest one).</summary>
        public void DeleteLastFinancialYear()
        {
            FFinancialYears.RemoveAt(FFinancialYears.Count - 1);
        }
    }
}
