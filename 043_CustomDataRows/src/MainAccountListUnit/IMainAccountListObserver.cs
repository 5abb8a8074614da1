namespace MainAccountListUnit
{
    /// <summary>
    /// A row manager that observes the main account list it was made over (043's TDataRowManager, TCashFlowRowManager).
    /// </summary>
    public interface IMainAccountListObserver
    {
    }
}
