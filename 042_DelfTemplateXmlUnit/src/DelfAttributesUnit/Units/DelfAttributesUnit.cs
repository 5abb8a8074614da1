/*
 * An empty sealed class that declares no members and holds no state.
 */
namespace DelfAttributesUnit.Units
{
    public sealed class DelfAttributesUnit
    {
    }
}
