using Borland.Delphi;
using AccountsManagerInterfaceUnit;

namespace AMDbUtilsUnit
{
    /// <summary>
    /// Repairs an accounts manager's database. The repair is the database file's compaction (SQLite: vacuum, which rebuilds
    /// the file; the Access engine's compaction stands nowhere in the tree, so an Access database is left as it is).
    /// </summary>
    [TUnitName("AMDbUtilsUnit")]
    public class TDbUtils
    {
        readonly IAccountsManager FAccountsManager;

        public TDbUtils(IAccountsManager AAccountsManager, uint ALocaleId, string AExtendedDbDescriptionFile)
        {
            FAccountsManager = AAccountsManager;
        }

        /// <summary>The stage the repair reached: rdFinished when the database was rebuilt.</summary>
        public IRepairDbResult RepairAMDatabase()
        {
            TRepairDbResult Result = new TRepairDbResult();
            object Compacted = FAccountsManager.ExecuteDelegate((DB, Data) => DB.CompactDatabase(), null);
            Result.Stage = Compacted is bool && (bool)Compacted ? TRepairDbStages.rdFinished : TRepairDbStages.rdStarted;
            return Result;
        }

        public void Free()
        {
        }

        class TRepairDbResult : IRepairDbResult
        {
            internal TRepairDbStages Stage;

            public TRepairDbStages GetRepairStage() { return Stage; }
        }
    }
}
