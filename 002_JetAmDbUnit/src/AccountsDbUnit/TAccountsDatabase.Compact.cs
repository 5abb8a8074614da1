using System.Runtime.InteropServices;
using Borland.Delphi;

namespace AccountsDbUnit
{
    public partial class TAccountsDatabase
    {
        /// <summary>Whether the manager compacts the database when it is written to its storage file.</summary>
        public bool DoCompactDatabase { get; set; }

        /// <summary>Whether the previous year's balances in PreviousYearDb differ from this database's (the engine's check).</summary>
        public bool PreviousYearBalancesChanged([In] string PreviousYearDb, [TDate] TDateTime ABeginDate, [TDate] TDateTime AEndDate)
        {
            return FAmDb.PreviousYearBalancesChanged(PreviousYearDb, ABeginDate, AEndDate);
        }
    }
}
