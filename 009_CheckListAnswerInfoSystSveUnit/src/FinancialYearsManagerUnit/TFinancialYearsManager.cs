using System.Collections.Generic;
using Borland.Delphi;

namespace FinancialYearsManagerUnit
{
    /// <summary>
    /// The financial years of an audit file (the storage unit's FinancialYears). Index 0 is the current
    /// year ("/root/years[1]"), each next index the year before it, as the callers walk them.
    /// </summary>
    [Borland.Delphi.TUnitName("FinancialYearsManagerUnit")]
    public partial class TFinancialYearsManager : TorvaVio.TMEPModelManager
    {
        private readonly List<TFinancialYear> FFinancialYears = new List<TFinancialYear>();

        public int Count
        {
            get { return FFinancialYears.Count; }
        }

        public TFinancialYear get_FinancialYears(int Index)
        {
            return FFinancialYears[Index];
        }

        /// <summary>The index of the year with these dates (the same days), -1 when there is none.</summary>
        public int IndexOf(TDateTime StartDate, TDateTime EndDate)
        {
            for (int I = 0; I < FFinancialYears.Count; I++)
                if (System.Math.Floor((double)FFinancialYears[I].GetStartDate()) == System.Math.Floor((double)StartDate) &&
                    System.Math.Floor((double)FFinancialYears[I].GetEndDate()) == System.Math.Floor((double)EndDate))
                    return I;
            return -1;
        }

        /// <summary>
        /// Adds a year after the ones already held (an earlier year than those).
        /// </summary>
        public void AddFinancialYear(TDateTime StartDate, TDateTime EndDate)
        {
            FFinancialYears.Add(new TFinancialYear(StartDate, EndDate));
        }
    }
}
