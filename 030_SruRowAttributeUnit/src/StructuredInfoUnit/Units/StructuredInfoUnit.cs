/*
 * Declares the unit class of StructuredInfoUnit, sealed and with no members.
 */
namespace StructuredInfoUnit.Units
{
    public sealed class StructuredInfoUnit
    {
    }
}
