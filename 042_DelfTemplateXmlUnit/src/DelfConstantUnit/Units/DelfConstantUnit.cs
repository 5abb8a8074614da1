/*
 * An empty sealed class that declares no members and holds no state.
 */
namespace DelfConstantUnit.Units
{
    public sealed class DelfConstantUnit
    {
    }
}
