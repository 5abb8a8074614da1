/*
 * An empty static class under CyveviaFormattingUnit.Units, with no members.
 */
namespace CyveviaFormattingUnit.Units
{
    public static class CyveviaFormattingUnit
    {
    }
}
