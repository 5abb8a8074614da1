namespace NjXMLAddressManagerUnit.Units
{
    /// <summary>
    /// The NjXMLAddressManagerUnit unit; its initialization has nothing to set up.
    /// </summary>
    public sealed partial class NjXMLAddressManagerUnit
    {
    }
}
