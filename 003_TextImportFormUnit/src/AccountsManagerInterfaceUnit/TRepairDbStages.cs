namespace AccountsManagerInterfaceUnit
{
    /// <summary>How far a repair of the accounts database came (IRepairDbResult.GetRepairStage); 062 names rdFinished.</summary>
    public enum TRepairDbStages
    {
        rdStarted,
        rdFinished
    }
}
