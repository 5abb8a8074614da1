namespace CYVEVIAMessagesUnit.Units
{
    /// <summary>The CYVEVIAMessagesUnit unit; its initialization has nothing to set up.</summary>
    public sealed class CYVEVIAMessagesUnit
    {
    }
}
