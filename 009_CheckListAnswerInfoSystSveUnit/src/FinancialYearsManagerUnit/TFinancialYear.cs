using Borland.Delphi;

namespace FinancialYearsManagerUnit
{
    /// <summary>
    /// One financial year of an audit file: its first and last day.
    /// </summary>
    [Borland.Delphi.TUnitName("FinancialYearsManagerUnit")]
    public class TFinancialYear
    {
        private TDateTime FStartDate;
        private TDateTime FEndDate;

        public TFinancialYear(TDateTime StartDate, TDateTime EndDate)
        {
            FStartDate = StartDate;
            FEndDate = EndDate;
        }

        public TDateTime GetStartDate()
        {
            return FStartDate;
        }

        public TDateTime GetEndDate()
        {
            return FEndDate;
        }
    }
}
