namespace DataModelTypes
{
    /// <summary>
    /// What a model manager's FreeInterface answers.
    /// </summary>
    public enum TFreeState
    {
    }
}
