namespace DataModelTypes
{
    /// <summary>
    /// A model manager's state (kept by the manager through Get/SetState).
    /// </summary>
    public enum TModelManagerState
    {
    }
}
