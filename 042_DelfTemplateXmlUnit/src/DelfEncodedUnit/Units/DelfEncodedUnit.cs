/*
 * An empty sealed class that declares no members and holds no state.
 */
namespace DelfEncodedUnit.Units
{
    public sealed class DelfEncodedUnit
    {
    }
}
