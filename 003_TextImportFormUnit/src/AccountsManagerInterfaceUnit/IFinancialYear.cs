using Borland.Delphi;

namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// A financial year of the accounts.
    /// </summary>
    public interface IFinancialYear
    {
        TDateTime BeginDate { get; set; }
        TDateTime EndDate { get; set; }
        int GetUniqueId();
        TDateTime GetBeginDate();
        TDateTime GetEndDate();
        int UniqueId { get; }
    }
}
