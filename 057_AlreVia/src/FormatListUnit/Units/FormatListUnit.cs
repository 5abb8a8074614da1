/*
 * A static class for the unit, declaring no members of its own.
 */
namespace FormatListUnit.Units
{
    public static class FormatListUnit
    {
    }
}
