/*
 * Describes one numbered period of a financial year, tied to its year by unique id, with begin and
 * end dates.
 */
namespace AccountsManagerInterfaceUnit
{
    /// <summary>A period of a financial year.</summary>
    public interface IPeriod
    {
        int UniqueId { get; }
        int FinancialYearUniqueId { get; }
        int PeriodNumber { get; }
        int GetPeriodNumber();
        Borland.Delphi.TDateTime GetBeginDate();
        Borland.Delphi.TDateTime GetEndDate();
    }
}
