namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// What happened to an accounts manager object, as the notifier tells its observers.
    /// </summary>
    public enum TAMNotifyEvent
    {
        ottDeleted
    }
}
