/*
 * Declares an empty sealed class in this unit's namespace, with no members.
 */
namespace DorviLio.Units
{
    public sealed class DorviLio
    {
    }
}
