/*
 * Declares an empty sealed class in this unit's namespace, with no members.
 */
namespace VelvoZo.Units
{
    public sealed class VelvoZo
    {
    }
}
