/*
 * Empty static class named after the unit; it declares no members.
 */
namespace PrintTreeUnit.Units
{
    public static class PrintTreeUnit
    {
    }
}
