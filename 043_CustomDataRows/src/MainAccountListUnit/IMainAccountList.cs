namespace MainAccountListUnit
{
    /// <summary>
    /// The main account list a runtime row manager is made over (043's AccountRows and CashFlowRows managers take it
    /// at creation and observe it through IMainAccountListObserver). No built file calls a member of it yet.
    /// </summary>
    public interface IMainAccountList
    {
    }
}
