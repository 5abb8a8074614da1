/*
 * An empty sealed class for the DelfFieldsUnit unit, with no members.
 */
namespace DelfFieldsUnit.Units
{
    public sealed class DelfFieldsUnit
    {
    }
}
