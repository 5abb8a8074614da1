using Borland.Delphi;

namespace FinancialYearsManagerUnit
{
    public partial class TFinancialYearsManager
    {
        /// <summary>The index of the year from StartDate to EndDate; -1 when the file has no such year.</summary>
        public int IndexOf(TDateTime StartDate, TDateTime EndDate)
        {
            return FFinancialYears.FindIndex(Y => Y.GetStartDate() == StartDate && Y.GetEndDate() == EndDate);
        }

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
