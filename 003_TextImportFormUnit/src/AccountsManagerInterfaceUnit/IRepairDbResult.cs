namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// What a repair of the accounts database found and did (IAccountsManager.RepairAMDatabase).
    /// </summary>
    public interface IRepairDbResult
    {
        TRepairDbStages GetRepairStage();
    }
}
