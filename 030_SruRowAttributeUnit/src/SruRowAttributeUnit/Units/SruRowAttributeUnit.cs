/*
 * Declares the unit's class, which is sealed and has no members.
 */
namespace SruRowAttributeUnit.Units
{
    public sealed class SruRowAttributeUnit
    {
    }
}
