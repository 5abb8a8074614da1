/*
 * Declares an empty sealed class that has no members.
 */
namespace XbrlValueDefinitionUnit.Units
{
    public sealed class XbrlValueDefinitionUnit
    {
    }
}
