/*
 * Declares an empty sealed class in this unit's namespace, with no members.
 */
namespace PrilaRio.Units
{
    public sealed class PrilaRio
    {
    }
}
